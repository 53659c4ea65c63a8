// Stand-in for the maker's LexunDesigns.Common: line-based file helpers CookieMonster calls.
using System.Collections;
using System.IO;

namespace LexunDesigns.Common
{
    public static class ldCommon
    {
        /// <summary>Adds each line of the file to List; a missing file adds nothing.</summary>
        public static void ReadFromFile(string FileName, ref ArrayList List, bool Unused)
        {
            if (!File.Exists(FileName)) { return; }
            foreach (string line in File.ReadAllLines(FileName))
            {
                List.Add(line);
            }
        }

        public static void WriteToFile(string FileName, string Line, bool Append, bool Unused)
        {
            ArrayList List = new ArrayList { Line };
            WriteToFile(FileName, ref List, Append, Unused);
        }

        public static void WriteToFile(string FileName, ref ArrayList List, bool Append, bool Unused)
        {
            using (StreamWriter SW = new StreamWriter(FileName, Append))
            {
                foreach (object item in List)
                {
                    SW.WriteLine(item);
                }
            }
        }
    }
}
