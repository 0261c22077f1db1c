// Stand-in for the unavailable framework: points, sizes and rectangles in image coordinates.
namespace Cognex.Telvaren.Geometry
{
    public struct TelvarenVector2F
    {
        public static readonly TelvarenVector2F Empty = new TelvarenVector2F(0, 0);

        public TelvarenVector2F(float x, float y) { _x = x; _y = y; }

        float _x, _y;
        public float X { get { return _x; } set { _x = value; } }
        public float Y { get { return _y; } set { _y = value; } }

        public override string ToString() { return X + ", " + Y; }
    }

    public struct TelvarenRectangleF
    {
        public TelvarenRectangleF(float x, float y, float sizeX, float sizeY)
        {
            _location = new TelvarenVector2F(x, y);
            _size = new TelvarenVector2F(sizeX, sizeY);
        }

        TelvarenVector2F _location, _size;
        public TelvarenVector2F Location { get { return _location; } set { _location = value; } }
        public TelvarenVector2F Size { get { return _size; } set { _size = value; } }
        public float X { get { return _location.X; } set { _location.X = value; } }
        public float Y { get { return _location.Y; } set { _location.Y = value; } }
        public float SizeX { get { return _size.X; } set { _size.X = value; } }
        public float SizeY { get { return _size.Y; } set { _size.Y = value; } }
        public bool IsEmpty { get { return _size.X <= 0 || _size.Y <= 0; } }

        public bool Contains(TelvarenRectangleF r)
        {
            return r.X >= X && r.Y >= Y && r.X + r.SizeX <= X + SizeX && r.Y + r.SizeY <= Y + SizeY;
        }
    }
}

namespace Cognex.Telvaren.Geometry
{
    public struct TelvarenVector2I
    {
        public TelvarenVector2I(int x, int y) { X = x; Y = y; }

        public int X, Y;
    }
}
