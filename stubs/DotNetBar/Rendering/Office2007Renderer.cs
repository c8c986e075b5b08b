// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// 011's FormSignCommSettings imports the namespace DevComponents.DotNetBar.Rendering and uses nothing
// from it; a namespace exists in an assembly only through a type, so this one holds an empty renderer.
namespace DevComponents.DotNetBar.Rendering
{
    internal class Office2007Renderer
    {
    }
}
