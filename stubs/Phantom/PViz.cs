// Stand-in for the renderer: its namespace PViz, which CarnivoreCash imports; nothing of it is used.
namespace PViz
{
}
