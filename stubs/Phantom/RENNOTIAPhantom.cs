// Stand-in for the renderer: its namespace RENNOTIA.Phantom, which WildLoungeHD imports; nothing of it is used.
namespace RENNOTIA.Phantom
{
}
