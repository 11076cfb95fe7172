/*
 * Display kinds for a managed view: grid, tree, pivot or chart.
 */
namespace BrariVan.Application.Framework.WinForms
{
    public enum ViewDisplayType
    {
        Grid,
        Tree,
        Pivot,
        Chart
    }
}
