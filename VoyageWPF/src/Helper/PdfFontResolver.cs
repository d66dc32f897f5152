using System;
using System.IO;
using PdfSharp.Fonts;

namespace VoyageWPF.Helper
{
    /// <summary>
    /// Gives PDFsharp the font files of the reports: Times New Roman from the Windows font
    /// folder, or DejaVu Serif where there are no Windows fonts.
    /// </summary>
    class PdfFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "Bold" : "Regular");
        }

        public byte[] GetFont(string faceName)
        {
            var windowsFont = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                faceName == "Bold" ? "timesbd.ttf" : "times.ttf");
            if (File.Exists(windowsFont))
                return File.ReadAllBytes(windowsFont);
            return File.ReadAllBytes(faceName == "Bold"
                ? "/usr/share/fonts/truetype/dejavu/DejaVuSerif-Bold.ttf"
                : "/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf");
        }
    }
}
