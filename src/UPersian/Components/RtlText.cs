/*
 * A UI Text whose getter returns the stored text re-wrapped and passed through
 * UPersianUtils.RtlFix for right-to-left display, while the setter stores the raw text, which
 * BaseText returns.
 */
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
        public override string text
        {
            get
            {
                string Output = base.text;

                // Lays the text out at the current rect size, so the generator's line starts show
                // where Unity wraps it.
                cachedTextGenerator.Populate(Output, GetGenerationSettings(rectTransform.rect.size));
                var lines = cachedTextGenerator.lines as List<UILineInfo>;

                if (lines == null)
                {
                    return null;
                }

                string wrappedText = "";
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i < lines.Count - 1)
                    {
                        // Each line runs up to the next line's start, so starts 0 and 12 give
                        // characters 0 to 11, and a LineEnding is added unless the text already
                        // ends in a break.
                        int count = lines[i + 1].startCharIdx - lines[i].startCharIdx;

                        wrappedText += Output.Substring(lines[i].startCharIdx, count);
                        if (wrappedText.Length > 0 && wrappedText[wrappedText.Length - 1] != '\n' && wrappedText[wrappedText.Length - 1] != '\r')
                        {
                            wrappedText += LineEnding;
                        }
                    }
                    else
                    {
                        wrappedText += Output.Substring(lines[i].startCharIdx);

                    }
                }

                return UPersianUtils.RtlFix(wrappedText);
            }
            set
            {
                base.text = value;
            }
        }
    }
}
