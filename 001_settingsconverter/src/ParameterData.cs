/*
 * Holds one name=value line split at '=', with the name and value trimmed of whitespace and the
 * line's 1-based number kept so that the line can be found again.
 */
using System;

namespace settingsconverter
{
    class ParameterData
    {
        public String Name { get; set; }
        public String TextValue { get; set; }

        public Int32 LineNumber { get; set; }
        public ParameterData(Int32 lineNumber, String[] lineData)
        {
            Name = lineData[0].Trim();
            TextValue = lineData[1].Trim();
            LineNumber = lineNumber;
        }
    }
}
