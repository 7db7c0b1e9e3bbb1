/*
 * Defines a Unity event type that passes the new scrollbar value as a float.
 */
using UnityEngine.Events;

namespace UnityScrollbar
{
    public class ScrollBarValueChangeEvent : UnityEvent<float> { }
}
