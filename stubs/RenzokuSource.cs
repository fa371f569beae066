// Stand-in for RenzokuSource, an outside library the text effects import. It cannot be had,
// and the program calls nothing in it.
namespace RenzokuSource
{
}
