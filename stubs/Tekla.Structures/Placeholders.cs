// Stand-in for the Tekla Structures API (Tekla.Structures.Model.Forms, .Model.Templates): src/ only names
// these namespaces in a using, so each holds one internal placeholder.
namespace Tekla.Structures.Model.Forms
{
    internal static class FormsPlaceholder { }
}

namespace Tekla.Structures.Model.Templates
{
    internal static class TemplatesPlaceholder { }
}
