// Stand-in for the Tekla Structures API (Tekla.Structures.Model.Operations): written from the calls in src/.
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.Operations
{
    public static class Operation
    {
        /// <summary>The last prompt shown in the host's status bar.</summary>
        public static string LastPrompt { get; private set; } = "";
        public static void DisplayPrompt(string message) => LastPrompt = message;

        /// <summary>A copy moved by the vector (current plane), with the part's cuts and the bolt groups
        /// it is the part bolted to.</summary>
        public static ModelObject CopyObject(ModelObject o, Vector v)
        {
            ModelObject copy = Moved(o, v);
            if (copy == null || !Store.Add(copy)) return null;
            foreach (Boolean cut in Cuts(o))
            {
                Boolean c = (Boolean)Moved(cut, v);
                c.Father = copy;
                Store.Add(c);
            }
            foreach (BoltGroup bolts in (o as Part)?.GetBolts().Cast<BoltGroup>().Where(b => Store.Id(b.PartToBoltTo) == Store.Id(o)).ToArray() ?? new BoltGroup[0])
            {
                var g = (BoltGroup)Moved(bolts, v);
                if (Store.Id(g.PartToBeBolted) == Store.Id(o)) g.PartToBeBolted = (Part)copy;
                g.PartToBoltTo = (Part)copy;
                Store.Add(g);
            }
            return copy;
        }
        /// <summary>Moves the object, with the part's cuts, by the vector (current plane).</summary>
        public static bool MoveObject(ModelObject o, Vector v)
        {
            ModelObject moved = Moved(o, v);
            if (moved == null) return false;
            foreach (Boolean cut in Cuts(o)) Store.Update(Moved(cut, v));
            return Store.Update(moved);
        }
        /// <summary>Splits the beam at the point's place along it: the beam keeps the first piece,
        /// the new beam returned is the second; null when the point is not inside the beam.</summary>
        public static Beam Split(Beam beam, Point point)
        {
            if (!(Store.Read(beam.Identifier.ID) is Beam first)) return null;
            Vector x = new Vector(first.EndPoint - first.StartPoint);
            double t = Vector.Dot(new Vector(point - first.StartPoint), x) / Vector.Dot(x, x);
            if (t <= 0 || t >= 1) return null;
            var second = (Beam)Store.Read(beam.Identifier.ID);
            first.EndPoint = first.StartPoint + x * t;
            second.StartPoint = new Point(first.EndPoint);
            return Store.Update(first) && Store.Add(second) ? second : null;
        }

        static ModelObject Moved(ModelObject o, Vector v)
        {
            ModelObject stored = Store.Read(o.Identifier.ID);
            if (stored == null) return null;
            var m = new Matrix { [3, 0] = v.X, [3, 1] = v.Y, [3, 2] = v.Z };
            return (ModelObject)Store.Copy(stored, m, false, true);
        }
        static ModelObject[] Cuts(ModelObject o) => o is Part p ? p.GetBooleans().Cast<ModelObject>().ToArray() : new ModelObject[0];
    }
}
