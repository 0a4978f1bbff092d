// Stand-in for the renderer: its namespace RENNOTIA.Phantom.Controls, which WildLoungeHD imports; nothing of it is used.
namespace RENNOTIA.Phantom.Controls
{
}
