/*
 * An entry for the log, printed as its 24-hour time, [type] and text.
 */
using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }

        public override string ToString() => Time.ToString("HH:mm:ss") + " [" + Type + "] " + Text;
    }
}
