// Stand-in for the Tekla Structures API (Tekla.Structures): written from the calls in src/.
namespace Tekla.Structures
{
    /// <summary>The ID the model gives an object on insert (0 before).</summary>
    public class Identifier
    {
        public int ID;
        public Identifier() { }
        public Identifier(int id) { ID = id; }
        public override string ToString() => ID.ToString();
        public override bool Equals(object o) => o is Identifier i && i.ID == ID;
        public override int GetHashCode() => ID;
    }
}
