// Stand-in for the renderer: its namespace Phantom, which asset maps import; nothing of it is used.
namespace Phantom
{
}
