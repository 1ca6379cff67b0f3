// Stand-in for the iOS host's CoreGraphics: the geometry values that the library passes around.
namespace CoreGraphics
{
    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public nfloat X { get; set; }
        public nfloat Y { get; set; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
        public nfloat Right { get { return X + Width; } }
    }

    public struct CGSize
    {
        public CGSize(nfloat width, nfloat height)
        {
            Width = width;
            Height = height;
        }

        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
    }

    public struct CGPoint
    {
        public CGPoint(nfloat x, nfloat y)
        {
            X = x;
            Y = y;
        }

        public nfloat X { get; set; }
        public nfloat Y { get; set; }
    }
}
