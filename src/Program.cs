/*
 * Opens the part named by the first argument, finds the drawing sheet named by the third, and
 * exports only that sheet to the PDF path in the second. Main runs straight through: load the
 * part, search its sheets, open the sheet in drafting, then build and commit a PDF print job. A
 * missing sheet or any thrown exception returns 1, and success returns 0.
 */
using System;
using NXOpen;
using NXOpen.Drawings;
using System.Threading;

public class Program
{
    public static int Main(string[] args)
    {
        int exitCode = 0;
        try
        {
            // Fewer than three arguments throws here; the catch below reports it and returns 1.
            string input = args[0];
            string output = args[1];
            string sheetName = args[2];

            Session theSession = Session.GetSession();
            theSession.Parts.LoadOptions.ComponentLoadMethod = NXOpen.LoadOptions.LoadMethod.AsSaved;

            PartLoadStatus loadStatus;
            Part part = theSession.Parts.OpenDisplay(input, out loadStatus);
            loadStatus.Dispose();

            DrawingSheet drawingSheet = null;
            foreach (DrawingSheet ds in part.DrawingSheets)
            {
                // String equality here is exact and case-sensitive, and the first matching sheet
                // is used.
                if (ds.Name == sheetName)
                {
                    drawingSheet = ds;
                    break;
                }
            }
            if (drawingSheet == null)
            {
                Console.WriteLine("Could not find drawing sheet \"" + sheetName + "\" in part \"" + part.Leaf + "\"");
                Thread.Sleep(10000);
                // The pause keeps the notice visible.
                return 1;
            }

            drawingSheet.Open();
            theSession.ApplicationSwitchImmediate("UG_APP_DRAFTING");
            part.Drafting.EnterDraftingApplication();

            PrintPDFBuilder pdfBuilder1;
            pdfBuilder1 = part.PlotManager.CreatePrintPdfbuilder();
            try
            {
                pdfBuilder1.Filename = output;
                pdfBuilder1.SourceBuilder.SetSheets(new NXObject[] { drawingSheet });
                pdfBuilder1.Commit();
            }
            finally
            {
                // Destroy runs even when Commit throws, so the builder is released before the
                // catch reports the error.
                pdfBuilder1.Destroy();
            }
        }
        catch (System.Exception ex)
        {
            exitCode = 1;
            Snap.InfoWindow.WriteLine("///////////////////////////////////////////");
            Snap.InfoWindow.WriteLine("Message: " + ex.Message);
            Snap.InfoWindow.WriteLine("Exception: " + ex.GetType());
            // Only NX exceptions carry an error code, so the cast is guarded by this check.
            if (ex is NXException)
                Snap.InfoWindow.WriteLine(String.Format("Error Code: {0}", ((NXException)ex).ErrorCode));
            Snap.InfoWindow.WriteLine(ex.StackTrace);
            Snap.InfoWindow.WriteLine("///////////////////////////////////////////");
        }
        return exitCode;
    }
}
