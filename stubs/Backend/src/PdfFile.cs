// Stands in for the product backend: writes the small text-only PDF files it serves (startup certificates).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Navigator.Backend
{
    /// <summary>
    /// A minimal PDF 1.4 writer: Helvetica text lines, 50 lines per A4 page.
    /// </summary>
    public static class PdfFile
    {
        private const int LinesPerPage = 50;

        public static byte[] Write(IList<string> lines)
        {
            var pages = new List<string>();
            for (int i = 0; i == 0 || i < lines.Count; i += LinesPerPage)
            {
                var text = new StringBuilder("BT /F1 11 Tf 50 800 Td 15 TL\n");
                foreach (var line in lines.Skip(i).Take(LinesPerPage))
                {
                    text.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                }
                pages.Add(text.Append("ET").ToString());
            }

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content stream per page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, n) => (4 + 2 * n) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            for (int n = 0; n < pages.Count; n++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * n) + " 0 R >>");
                objects.Add("<< /Length " + pages[n].Length + " >>\nstream\n" + pages[n] + "\nendstream");
            }

            var latin1 = Encoding.Latin1;
            using (var output = new MemoryStream())
            {
                var offsets = new List<long>();
                void Put(string s)
                {
                    var bytes = latin1.GetBytes(s);
                    output.Write(bytes, 0, bytes.Length);
                }

                Put("%PDF-1.4\n");
                for (int n = 0; n < objects.Count; n++)
                {
                    offsets.Add(output.Position);
                    Put((n + 1) + " 0 obj\n" + objects[n] + "\nendobj\n");
                }
                long xref = output.Position;
                Put("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets)
                {
                    Put(offset.ToString("D10") + " 00000 n \n");
                }
                Put("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return output.ToArray();
            }
        }

        private static string Escape(string line)
        {
            var text = new StringBuilder();
            foreach (var c in line ?? string.Empty)
            {
                if (c == '\\' || c == '(' || c == ')')
                {
                    text.Append('\\');
                }
                text.Append(c < 32 || c > 255 ? '?' : c);
            }
            return text.ToString();
        }
    }
}
