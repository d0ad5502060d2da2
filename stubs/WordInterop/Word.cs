// Stand-in for Word's automation interface, which is not to be had here (no Word, no COM).
// It holds only what the plug-in calls. A document is a UTF-8 text file in which a bookmark
// is written as [name]; a table added at a bookmark is written in its place on SaveAs, a line
// a row, with the cells joined by " | ".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdUnits { wdStory }

    public enum WdMovementType { wdMove }

    public enum WdReplace { wdReplaceAll }

    public enum WdGoToItem { wdGoToBookmark }

    public enum WdAutoFitBehavior { wdAutoFitFixed }

    public enum WdSaveOptions { wdDoNotSaveChanges }

    public class ApplicationClass
    {
        public Documents Documents = new Documents();
        public Selection Selection;

        public ApplicationClass()
        {
            Selection = new Selection( Documents );
        }

        public void Quit( ref object Option1, ref object Option2, ref object Option3 )
        {
            // Quit here only forgets the last opened document and ignores its options. It closes
            // no document, unlike Word, which closes them all as it exits.
            Documents.LastOpened = null;
        }
    }

    public class Documents
    {
        internal Document LastOpened;
        internal List<Document> OpenDocuments = new List<Document>();

        public int Count
        {
            get { return OpenDocuments.Count; }
        }

        public Document Open( ref object FileName, ref object Option2, ref object ReadOnly, ref object Option4,
                              ref object Option5, ref object Option6, ref object Option7, ref object Option8,
                              ref object Option9, ref object Option10, ref object Option11, ref object Option12,
                              ref object Option13, ref object Option14, ref object Option15, ref object Option16 )
        {
            LastOpened = new Document( File.ReadAllText( (string)FileName, Encoding.UTF8 ), this );
            OpenDocuments.Add( LastOpened );
            return LastOpened;
        }
    }

    public class Document
    {
        public Bookmarks Bookmarks = new Bookmarks();
        public Tables Tables = new Tables();
        internal string Text;
        private Documents Documents;

        internal Document( string Text, Documents Documents )
        {
            this.Text = Text;
            this.Documents = Documents;
            foreach ( Match M in Regex.Matches( Text, @"\[(\w+)\]" ) )
            {
                Bookmarks.Add( new Bookmark { Name = M.Groups[1].Value } );
            }
        }

        public void SaveAs( ref object FileName, ref object Option2, ref object Option3, ref object Option4,
                            ref object Option5, ref object Option6, ref object Option7, ref object Option8,
                            ref object Option9, ref object Option10, ref object Option11, ref object Option12,
                            ref object Option13, ref object Option14, ref object Option15, ref object Option16 )
        {
            string Output = Text;
            foreach ( Bookmark B in Bookmarks )
            {
                Table T = Tables.Find( X => X.BookmarkName == B.Name );
                Output = Output.Replace( "[" + B.Name + "]", T == null ? "" : T.ToString() );
            }
            File.WriteAllText( (string)FileName, Output, Encoding.UTF8 );
        }

        public void Close( ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument )
        {
            Documents.OpenDocuments.Remove( this );
        }
    }

    public class Bookmark
    {
        public string Name;
    }

    public class Bookmarks : List<Bookmark>
    {
    }

    public class Range
    {
        public string Text = "";
        internal string BookmarkName;
    }

    public class Cell
    {
        public Range Range = new Range();
    }

    public class Table
    {
        internal string BookmarkName;
        private Cell[,] Cells;

        internal Table( string BookmarkName, int NumRows, int NumColumns )
        {
            this.BookmarkName = BookmarkName;
            Cells = new Cell[NumRows, NumColumns];
            for ( int i = 0; i < NumRows; i++ )
                for ( int j = 0; j < NumColumns; j++ )
                    Cells[i, j] = new Cell();
        }

        public Cell Cell( int Row, int Column )
        {
            return Cells[Row - 1, Column - 1];
        }

        public override string ToString()
        {
            List<string> Rows = new List<string>();
            for ( int i = 0; i < Cells.GetLength( 0 ); i++ )
            {
                List<string> Row = new List<string>();
                for ( int j = 0; j < Cells.GetLength( 1 ); j++ )
                    Row.Add( Cells[i, j].Range.Text );
                Rows.Add( string.Join( " | ", Row ) );
            }
            return string.Join( Environment.NewLine, Rows );
        }
    }

    public class Tables : List<Table>
    {
        public Table Add( Range Range, int NumRows, int NumColumns, object DefaultTableBehavior, object AutoFitBehavior )
        {
            // Word builds the table in the given range at once, but this stub only records the
            // range's bookmark name and ignores both behaviour arguments. The table text is put in
            // at SaveAs.
            Table T = new Table( Range.BookmarkName, NumRows, NumColumns );
            Add( T );
            return T;
        }
    }

    public class Selection
    {
        private Documents Documents;
        private string BookmarkName;

        internal Selection( Documents Documents )
        {
            this.Documents = Documents;
        }

        public Find Find
        {
            get { return new Find( Documents.LastOpened ); }
        }

        public Range Range
        {
            get { return new Range { BookmarkName = BookmarkName }; }
        }

        public int HomeKey( object Unit, object Extend )
        {
            // HomeKey always returns 0 here, while Word returns how many characters the selection
            // moved.
            BookmarkName = null;
            return 0;
        }

        public Range GoTo( object What, object Name )
        {
            BookmarkName = (string)Name;
            return Range;
        }
    }

    public class Find
    {
        private Document Document;

        internal Find( Document Document )
        {
            this.Document = Document;
        }

        public bool Execute( object FindText, object MatchCase, object MatchWholeWord, object MatchWildcards,
                             object MatchSoundsLike, object MatchAllWordForms, object Forward, object Reserved1,
                             object Format, object ReplaceWith, object Replace, object Reserved2,
                             object Reserved3, object Reserved4, object Reserved5 )
        {
            // Unlike Word, which replaces only when asked, this stub always replaces every match
            // in the whole last opened document, whatever Replace says. It ignores every option
            // except MatchCase.
            RegexOptions Options = true.Equals( MatchCase ) ? RegexOptions.None : RegexOptions.IgnoreCase;
            Regex Pattern = new Regex( Regex.Escape( (string)FindText ), Options );
            bool Found = Pattern.IsMatch( Document.Text );
            Document.Text = Pattern.Replace( Document.Text, M => (string)ReplaceWith ?? "" );
            return Found;
        }
    }
}
