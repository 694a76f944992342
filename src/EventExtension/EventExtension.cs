/*
 * Clears every handler from a named event on an object by setting the event's backing field to
 * null through reflection. It quietly does nothing when the object is null, the event is not
 * found, or reflection throws.
 */
using System.Reflection;
using System.Windows.Forms;
using JS_Visual_Programmer.Common;

namespace JS_Visual_Programmer.EventExtension
{
    public static class EventExtension
    {
        public static void RemoveEvents(object objectHasEvents, string eventName)
        {
            if (objectHasEvents == null)
            {
                return;
            }

            try
            {
                EventInfo[] allEvents = objectHasEvents.GetType().GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (allEvents == null || allEvents.Length < 1)
                {
                    return;
                }

                // Only the first event whose name matches is handled; the loop breaks after it
                // whether or not a field was found.
                for (int index = 0; index < allEvents.Length; index++)
                {
                    EventInfo oneEvent = allEvents[index];

                    // 事件名不相等的话，不处理.
                    if (oneEvent.Name != eventName)
                    {
                        continue;
                    }

                    // Field-like events get a compiler-generated backing field with the event's
                    // name. An event with custom add/remove and no such field yields null here,
                    // and its handlers stay attached.
                    FieldInfo fieldInfo = oneEvent.DeclaringType.GetField(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (fieldInfo == null)
                    {
                        break;
                    }

                    // Nulling the delegate field drops all subscribers at once.
                    fieldInfo.SetValue(objectHasEvents, null);

                    break;
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
