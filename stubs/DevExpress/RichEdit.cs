// Stand-in for DevExpress XtraRichEdit (outside UI library that cannot be had here): written from the callers; a RichTextBox whose tables are rows of tab-separated cells, saved as RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Doc }

    public enum RichEditRulerVisibility { Auto, Hidden }

    public enum RichEditScrollbarVisibility { Auto, Hidden }

    public class RulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class ScrollbarOptions
    {
        public RichEditScrollbarVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
    }

    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Document = new Document(this);
        }

        public Document Document { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        /// <summary>Writes the text as RTF (paragraphs, tabs, page breaks; Word opens it whatever the extension).</summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            // format is ignored and RTF is always written, where DevExpress writes the format
            // asked for. Only the plain Text is written, so fonts, bold and alignment set through
            // EndUpdateCharacters and EndUpdateParagraphs are lost in the file.
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 SimSun;}}\f0\fs21 ");
            foreach (char ch in Text)
            {
                if (ch == '\n') rtf.Append("\\par\n");
                else if (ch == '\t') rtf.Append("\\tab ");
                else if (ch == '\f') rtf.Append("\\page ");
                else if (ch == '\\' || ch == '{' || ch == '}') rtf.Append('\\').Append(ch);
                else if (ch > 127) rtf.Append("\\u").Append((short)ch).Append('?');
                else rtf.Append(ch);
            }
            File.WriteAllText(fileName, rtf.Append('}').ToString(), Encoding.ASCII);
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum AutoFitBehaviorType { FixedColumnWidth }

    public enum SearchOptions { None }

    public enum ParagraphAlignment { Left, Center }

    public enum TableCellVerticalAlignment { Top, Center }

    public class DocumentPosition
    {
        internal DocumentPosition(int offset)
        {
            Offset = offset;
        }

        internal int Offset { get; }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int end)
        {
            Start = new DocumentPosition(start);
            End = new DocumentPosition(end);
        }

        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
    }

    public class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range)
        {
            Range = range;
        }

        internal DocumentRange Range { get; }
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
    }

    public class ParagraphProperties
    {
        internal ParagraphProperties(DocumentRange range)
        {
            Range = range;
        }

        internal DocumentRange Range { get; }
        public ParagraphAlignment? Alignment { get; set; }
    }

    /// <summary>A table is a block of lines, one per row, its cells separated by tabs.</summary>
    public class Table
    {
        private readonly Document document;

        internal Table(Document document, int start)
        {
            this.document = document;
            Start = start;
        }

        internal int Start { get; set; }

        public TableCell this[int row, int column] => new TableCell(document, this, row, column);

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>The cells stay separate in the plain-text table; text goes into the first one.</summary>
        public void MergeCells(TableCell from, TableCell to)
        {
        }
    }

    public class TableCell
    {
        private readonly Document document;
        private readonly Table table;
        private readonly int row, column;

        internal TableCell(Document document, Table table, int row, int column)
        {
            this.document = document;
            this.table = table;
            this.row = row;
            this.column = column;
        }

        /// <summary>
        /// Only stored; DevExpress places the cell's content by this value.
        /// </summary>
        public TableCellVerticalAlignment VerticalAlignment { get; set; }

        public DocumentRange Range
        {
            get
            {
                string text = document.Text;
                int start = table.Start;
                for (int i = 0; i < row; i++)
                    start = text.IndexOf('\n', start) + 1;
                for (int i = 0; i < column; i++)
                    start = text.IndexOf('\t', start) + 1;
                int end = start;
                while (end < text.Length && text[end] != '\t' && text[end] != '\n')
                    end++;
                return new DocumentRange(start, end);
            }
        }
    }

    public class Document
    {
        private readonly RichTextBox box;
        private readonly List<Table> tables = new List<Table>();
        private int caret;

        internal Document(RichTextBox box)
        {
            this.box = box;
        }

        internal string Text => box.Text;
        /// <summary>Outline level the heading commands set (0 body text); text appended meanwhile is a heading.</summary>
        internal int OutlineLevel { get; set; }
        internal List<string> Headings { get; } = new List<string>();

        public DocumentPosition CaretPosition
        {
            get => new DocumentPosition(caret);
            set => caret = value.Offset;
        }

        /// <summary>
        /// Always the empty range at the tracked caret, not the text selected in the box, unlike
        /// DevExpress, which returns the user's selection.
        /// </summary>
        public DocumentRange Selection => new DocumentRange(caret, caret);

        /// <summary>Appends an RTF or plain text file (a missing file adds nothing); the caret goes to the end.</summary>
        public void AppendDocumentContent(string fileName, DocumentFormat format)
        {
            if (File.Exists(fileName))
            {
                string content = File.ReadAllText(fileName);
                box.Select(Text.Length, 0);
                if (content.StartsWith(@"{\rtf"))
                    box.SelectedRtf = content;
                else
                    box.SelectedText = content;
            }
            caret = Text.Length;
        }

        public DocumentRange AppendText(string text)
        {
            if (OutlineLevel > 0)
                Headings.Add(new string(' ', 4 * (OutlineLevel - 1)) + text.TrimEnd('\n'));
            return InsertText(new DocumentPosition(Text.Length), text);
        }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int at = position.Offset;
            box.Select(at, 0);
            box.SelectedText = text;
            foreach (Table table in tables)
            {
                if (table.Start > at)
                    table.Start += text.Length;
            }
            if (caret > at)
                caret += text.Length;
            return new DocumentRange(at, at + text.Length);
        }

        /// <summary>
        /// autoFitBehavior is ignored: the table has no grid or column widths, where DevExpress
        /// inserts a real table laid out by that behaviour.
        /// </summary>
        public Table InsertTable(DocumentPosition position, int rowCount, int columnCount, AutoFitBehaviorType autoFitBehavior)
        {
            string row = new string('\t', columnCount - 1) + "\n";
            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < rowCount; i++)
                rows.Append(row);
            InsertText(position, rows.ToString());
            Table table = new Table(this, position.Offset);
            tables.Add(table);
            return table;
        }

        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            List<DocumentRange> found = new List<DocumentRange>();
            string all = Text;
            for (int i = all.IndexOf(text, StringComparison.Ordinal); i >= 0; i = all.IndexOf(text, i + text.Length, StringComparison.Ordinal))
                found.Add(new DocumentRange(i, i + text.Length));
            return found.ToArray();
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range)
        {
            return new CharacterProperties(range);
        }

        public void EndUpdateCharacters(CharacterProperties properties)
        {
            Select(properties.Range);
            // When the range mixes fonts, SelectionFont is null and the box's default font is
            // used, so the whole range ends up in one font. DevExpress changes only the properties
            // that were set and keeps the rest per character.
            Font font = box.SelectionFont ?? box.Font;
            FontStyle style = properties.Bold == null ? font.Style : properties.Bold.Value ? FontStyle.Bold : FontStyle.Regular;
            box.SelectionFont = new Font(properties.FontName ?? font.Name, properties.FontSize ?? font.Size, style);
        }

        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range)
        {
            return new ParagraphProperties(range);
        }

        public void EndUpdateParagraphs(ParagraphProperties properties)
        {
            if (properties.Alignment == null)
                return;
            Select(properties.Range);
            box.SelectionAlignment = properties.Alignment == ParagraphAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        private void Select(DocumentRange range)
        {
            box.Select(range.Start.Offset, range.End.Offset - range.Start.Offset);
        }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public abstract class RichEditCommand
    {
        protected RichEditCommand(RichEditControl control)
        {
            Control = control;
        }

        protected RichEditControl Control { get; }

        public abstract void Execute();
    }

    public class InsertPageBreakCommand : RichEditCommand
    {
        public InsertPageBreakCommand(RichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            Control.Document.InsertText(Control.Document.CaretPosition, "\f");
        }
    }

    public class SetParagraphBodyTextLevelCommand : RichEditCommand
    {
        public SetParagraphBodyTextLevelCommand(RichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            Control.Document.OutlineLevel = 0;
        }
    }

    /// <summary>
    /// DevExpress gives the paragraph at the caret the heading level; here the text is not
    /// restyled, and only text appended later is recorded as a heading.
    /// </summary>
    public class SetParagraphHeading1LevelCommand : RichEditCommand
    {
        public SetParagraphHeading1LevelCommand(RichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            Control.Document.OutlineLevel = 1;
        }
    }

    public class SetParagraphHeading2LevelCommand : RichEditCommand
    {
        public SetParagraphHeading2LevelCommand(RichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            Control.Document.OutlineLevel = 2;
        }
    }

    /// <summary>Inserts at the caret the headings appended so far, one a line.</summary>
    public class InsertTableOfContentsCommand : RichEditCommand
    {
        public InsertTableOfContentsCommand(RichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            StringBuilder contents = new StringBuilder();
            foreach (string heading in Control.Document.Headings)
                contents.Append(heading).Append('\n');
            Control.Document.InsertText(Control.Document.CaretPosition, contents.ToString());
        }
    }
}
