using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UPersian.Utils;

namespace UPersian.Components
{
    [AddComponentMenu("UI/RtlText")]
    public class RtlText : Text
    {
        public string BaseText { get { return base.text; } }
        protected char LineEnding = '\n';
        /// <summary>
        /// Each read re-wraps at the current rect size and puts a break at every wrap point, so
        /// RtlFix reverses each visual line on its own.
        /// </summary>
        public override string text
        {
            get
            {
                string Output = base.text;

                cachedTextGenerator.Populate(Output, GetGenerationSettings(rectTransform.rect.size));
                var lines = cachedTextGenerator.lines as List<UILineInfo>;

                // Returns null when the generator's lines are not a List.
                if (lines == null)
                {
                    return null;
                }

                string text2 = "";
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i < lines.Count - 1)
                    {
                        int num = lines[i].startCharIdx;
                        // Lines starting at 0 and 5 in "abcdefgh" give "abcde\nfgh". Breaks
                        // already in the text are not doubled.
                        int count = lines[i + 1].startCharIdx - lines[i].startCharIdx;

                        text2 += Output.Substring(num, count);
                        if (text2.Length > 0 && text2[text2.Length - 1] != '\n' && text2[text2.Length - 1] != '\r')
                        {
                            text2 += LineEnding;
                        }
                    }
                    else
                    {
                        int startCharIdx = lines[i].startCharIdx;
                        text2 += Output.Substring(startCharIdx);

                    }
                }

                return UPersianUtils.RtlFix(text2);
            }
            set
            {
                base.text = value;
            }
        }
    }
}
