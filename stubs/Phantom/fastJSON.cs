// Stand-in for the renderer's JSON reader: its namespace fastJSON, which asset maps import; nothing of it is used.
namespace fastJSON
{
}
