// Plain stand-in for the NX Open and Snap APIs, which these machines lack: only what src/Program.cs
// calls. A part file names one drawing sheet a line; Commit writes a one-page PDF naming the sheets.
using System;
using System.IO;
using NXOpen.Drawings;

namespace NXOpen
{
    public class NXObject { public string Name; }

    /// <summary>
    /// ErrorCode is always 1 in this stub, whereas the real NXException carries the error code that
    /// NX reported.
    /// </summary>
    public class NXException : Exception { public int ErrorCode = 1; public NXException(string message) : base(message) { } }

    public class LoadOptions { public enum LoadMethod { AsSaved } public LoadMethod ComponentLoadMethod; }

    public class PartLoadStatus { public void Dispose() { } }

    public class Session
    {
        public Parts Parts = new Parts();
        /// <summary>
        /// Each call builds a new Session with its own Parts, unlike NX Open, where GetSession
        /// returns the one running session.
        /// </summary>
        public static Session GetSession() { return new Session(); }
        public void ApplicationSwitchImmediate(string application) { }
    }

    public class Parts
    {
        public LoadOptions LoadOptions = new LoadOptions();

        public Part OpenDisplay(string filename, out PartLoadStatus loadStatus)
        {
            loadStatus = new PartLoadStatus();
            try
            {
                return new Part { Leaf = Path.GetFileNameWithoutExtension(filename),
                    DrawingSheets = Array.ConvertAll(File.ReadAllLines(filename), name => new DrawingSheet { Name = name }) };
            }
            catch (Exception ex) { throw new NXException(ex.Message); }
        }
    }

    public class Part
    {
        public string Leaf;
        public DrawingSheet[] DrawingSheets;
        public DraftingManager Drafting = new DraftingManager();
        public PlotManager PlotManager = new PlotManager();
    }

    public class DraftingManager { public void EnterDraftingApplication() { } }

    public class PlotManager { public PrintPDFBuilder CreatePrintPdfbuilder() { return new PrintPDFBuilder(); } }

    public class SourceBuilder { public NXObject[] Sheets; public void SetSheets(NXObject[] sheets) { Sheets = sheets; } }

    public class PrintPDFBuilder
    {
        public string Filename;
        public SourceBuilder SourceBuilder = new SourceBuilder();

        public void Commit()
        {
            string content = "BT /F1 12 Tf 14 TL 72 720 Td";
            foreach (NXObject sheet in SourceBuilder.Sheets)
                content += " (" + sheet.Name + ") '";
            content += " ET";
            string[] objects = {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 612 792]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>",
                "<</Length " + content.Length + ">>stream\n" + content + "\nendstream" };
            string pdf = "%PDF-1.4\n";
            string xref = "xref\n0 6\n0000000000 65535 f \n";
            for (int i = 0; i < objects.Length; i++)
            {
                xref += pdf.Length.ToString("D10") + " 00000 n \n";
                pdf += i + 1 + " 0 obj" + objects[i] + "\nendobj\n";
            }
            File.WriteAllText(Filename, pdf + xref + "trailer<</Size 6/Root 1 0 R>>\nstartxref\n" + pdf.Length + "\n%%EOF\n", System.Text.Encoding.Latin1);
        }

        /// <summary>
        /// Destroy does nothing here, while in NX Open it frees the builder.
        /// </summary>
        public void Destroy() { }
    }
}

namespace NXOpen.Drawings
{
    public class DrawingSheet : NXObject { public void Open() { } }
}

namespace Snap
{
    public static class InfoWindow { public static void WriteLine(string line) { Console.WriteLine(line); } }
}
