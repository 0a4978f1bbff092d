namespace RENNOTIA.Foundation.Slot
{
    /// CompositeLineSeg holds vertex data for a block of composite lines. Composite here refers a backward 'V' shape that is made out of two following line segments.
    public struct CompositeLineSeg
    {
        /// <summary>Starting point for first line segment.</summary>
        public PhantomPoint pStart;

        /// <summary>End point for first line segment.</summary>
        public PhantomPoint pEnd;

        //////////////////////////////////////////////////////////////////////////////

        /// <summary>Quad with 4 vertices used to draw the line segment.</summary>
        public Quad pPaylineQuad;

        /// <summary>UV rect for line segment.</summary>
        public PhantomRect uvRect;
    }

    //////////////////////////////////////////////////////////////////////////////

    /// CompLineSeg holds vertex data for a block of X cut lines. X-Cut lines are used for cascading symbols.
    public struct CompLineSeg
    {
        /// <summary>Start of line segment.</summary>
        public PhantomPoint pStart;

        /// <summary>End of line segment.</summary>
        public PhantomPoint pEnd;

        //////////////////////////////////////////////////////////////////////////////

        /// <summary>Quad with 4 vertices used to draw the line segment.</summary>
        public Quad pPaylineQuad;

        /// <summary>UV rect for line segment.</summary>
        public PhantomRect uvRect;
    }
}
