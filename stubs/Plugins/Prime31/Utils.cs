// Stand-in for Prime31's Utils (namespace Prime31): logObject writes an object to Debug.Log, lists and dictionaries
// item by item.
using System.Collections;
using System.Text;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            UnityEngine.Debug.Log(Describe(obj));
        }

        private static string Describe(object obj)
        {
            if (obj == null) return "null";
            if (obj is string) return (string)obj;
            var text = new StringBuilder();
            var dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                text.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (!first) text.Append(", ");
                    first = false;
                    text.Append(Describe(entry.Key)).Append(": ").Append(Describe(entry.Value));
                }
                return text.Append('}').ToString();
            }
            var list = obj as IEnumerable;
            if (list != null)
            {
                text.Append('[');
                bool first = true;
                foreach (object item in list)
                {
                    if (!first) text.Append(", ");
                    first = false;
                    text.Append(Describe(item));
                }
                return text.Append(']').ToString();
            }
            return obj.ToString();
        }
    }
}
