// Stand-in for the game engine's UI and event components (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): not the engine; state only, with a text generator that wraps text by
// the rect's width. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates the UI and event types as stored state with nothing drawn. Beyond plain fields, it
    /// keeps listener lists, wraps text by a fixed character width and tests box overlaps.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }

        /// <summary>A copy whose listeners on copied objects point at the copies.</summary>
        internal UnityEvent Rebound(Func<Object, object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var call in calls)
            {
                var target = call.Target is Object o ? map(o) : call.Target;
                copy.calls.Add(target == call.Target ? call : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
            }
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        /// <summary>
        /// Empty in this stub, while Unity resizes the rect to the sprite's native size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public struct TextGenerationSettings
    {
        public Vector2 generationExtents;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
    }

    /// <summary>Wraps text into lines that fit the extents' width, ten units a character.</summary>
    public class TextGenerator
    {
        public const float CharacterWidth = 10f;
        readonly List<UILineInfo> lineList = new List<UILineInfo>();

        public IList<UILineInfo> lines { get { return lineList; } }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            lineList.Clear();
            int fit = Math.Max(1, (int)(settings.generationExtents.x / CharacterWidth));
            int start = 0;
            while (true)
            {
                lineList.Add(new UILineInfo { startCharIdx = start });
                int end = start;
                while (end < str.Length && end - start < fit && str[end] != '\n') end++;
                if (end >= str.Length) break;
                if (str[end] == '\n') { start = end + 1; continue; }
                int space = str.LastIndexOf(' ', end, end - start);
                start = space > start ? space + 1 : end;
            }
            return true;
        }
    }

    public class Text : Graphic
    {
        string content = "";
        TextGenerator generator;

        public virtual string text { get { return content; } set { content = value ?? ""; } }

        public TextGenerator cachedTextGenerator { get { return generator ?? (generator = new TextGenerator()); } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings { generationExtents = extents };
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : MonoBehaviour
    {
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }
}

namespace UnityEngine
{
    public class LineRenderer : Behaviour
    {
        Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, value); }
        }

        public void SetPosition(int index, Vector3 position) { points[index] = position; }

        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual bool Overlaps(Collider2D other) { return false; }
    }

    /// <summary>An axis-aligned box around the object's world position, scaled with it.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(100, 100);

        /// <summary>
        /// Rotation and collider offset play no part here, unlike Unity, where colliders turn with
        /// their object.
        /// </summary>
        internal override bool Overlaps(Collider2D other)
        {
            if (!(other is BoxCollider2D box)) return false;
            Vector3 a = transform.position, b = box.transform.position;
            Vector3 sa = transform.lossyScale, sb = box.transform.lossyScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(size.x * sa.x) + Math.Abs(box.size.x * sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(size.y * sa.y) + Math.Abs(box.size.y * sb.y);
        }
    }
}
