// Stand-in for ExtendedGrid (a WPF grid library with Excel export), which no registry serves
// here: only the table style that the program passes to its Excel export.
namespace ExtendedGrid.Classes
{
    public enum ExcelTableStyle
    {
        Blue
    }
}
