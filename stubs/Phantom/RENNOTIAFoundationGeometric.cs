// Stand-in for the renderer: its namespace RENNOTIA.Foundation.Geometric, which RichesOfTheKings imports; nothing of it is used.
namespace RENNOTIA.Foundation.Geometric
{
}
