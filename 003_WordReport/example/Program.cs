// Does Word's part for the add-in and no more: opens a document file with the Word stand-in as WordReport's
// ThisDocument, which starts it, and shows the document's text and its action pane in one window. The text
// accepts a value dragged from the data pane.
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;
using WordReport;

namespace WordHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: WordHost.exe <document>");
                return 2;
            }
            Application.EnableVisualStyles();

            ThisDocument document = DocumentBase.Open<ThisDocument>(args[0]);

            TextBox text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, AllowDrop = true };
            text.Text = document.Content.Text;
            document.Content.TextChanged += (s, e) => { if (text.Text != document.Content.Text) text.Text = document.Content.Text; };
            text.TextChanged += (s, e) => document.Content.Text = text.Text;
            text.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
            text.DragDrop += (s, e) => text.SelectedText = (string)e.Data.GetData(DataFormats.Text);

            document.ActionsPane.Dock = DockStyle.Right;
            document.ActionsPane.Width = 300;

            Form window = new Form { Text = "Word report - " + args[0], Width = 900, Height = 750 };
            window.Controls.Add(text);
            window.Controls.Add(document.ActionsPane);
            window.FormClosed += (s, e) => document.Close();
            Application.Run(window);
            return 0;
        }
    }
}
