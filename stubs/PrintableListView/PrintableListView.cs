// Stand-in for the PrintableListView control (a printable ListView that no package registry
// serves): a small working replacement with only the members the ArchiCalc forms call. It prints
// the list as filled, with the title and the column headers on every page, through
// System.Drawing.Printing.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PrintableListView
{
    public class PrintableListView : ListView
    {
        private readonly PrintDocument m_doc = new PrintDocument();
        private int m_nextRow;

        public string Title { get; set; }
        public bool FitToPage { get; set; }

        public PrintableListView()
        {
            m_doc.BeginPrint += (s, e) => m_nextRow = 0;
            m_doc.PrintPage += OnPrintPage;
        }

        public void Print()
        {
            m_doc.Print();
        }

        public void PrintPreview()
        {
            // Mono's preview leaves its preview controller on the document: put the printer's back.
            PrintController controller = m_doc.PrintController;
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = m_doc;
                dlg.ShowDialog();
            }
            m_doc.PrintController = controller;
        }

        public void PageSetup()
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = m_doc;
                dlg.ShowDialog();
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Mono's printer graphics draws in points while it reports hundredths of an inch; only
            // there its visible clip is empty.
            if (e.Graphics.VisibleClipBounds.IsEmpty)
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            Rectangle bounds = e.MarginBounds;
            float total = 0;
            foreach (ColumnHeader column in Columns)
                total += column.Width;
            float scale = FitToPage && total > 0 ? bounds.Width / total : 1;
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                float lineHeight = bold.GetHeight(e.Graphics) + 2;
                float y = bounds.Top;
                e.Graphics.DrawString(Title, bold, Brushes.Black, bounds.Left, y);
                y += 2 * lineHeight;
                string[] headers = new string[Columns.Count];
                for (int i = 0; i < headers.Length; i++)
                    headers[i] = Columns[i].Text;
                DrawRow(e.Graphics, bold, headers, bounds.Left, y, scale);
                y += lineHeight;
                while (m_nextRow < Items.Count && y + lineHeight <= bounds.Bottom)
                {
                    ListViewItem item = Items[m_nextRow++];
                    string[] cells = new string[item.SubItems.Count];
                    for (int i = 0; i < cells.Length; i++)
                        cells[i] = item.SubItems[i].Text;
                    DrawRow(e.Graphics, Font, cells, bounds.Left, y, scale);
                    y += lineHeight;
                }
            }
            e.HasMorePages = m_nextRow < Items.Count;
        }

        private void DrawRow(Graphics graphics, Font font, string[] cells, float x, float y, float scale)
        {
            for (int i = 0; i < Columns.Count && i < cells.Length; i++)
            {
                float width = Columns[i].Width * scale;
                string text = cells[i];
                while (text.Length > 0 && graphics.MeasureString(text, font).Width > width)
                    text = text.Substring(0, text.Length - 1);
                using (StringFormat format = new StringFormat())
                {
                    if (Columns[i].TextAlign == HorizontalAlignment.Right)
                        format.Alignment = StringAlignment.Far;
                    graphics.DrawString(text, font, Brushes.Black, format.Alignment == StringAlignment.Far ? x + width : x, y, format);
                }
                x += width;
            }
        }
    }
}
