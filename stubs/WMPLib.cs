// Stand-in for WMPLib, the Windows Media Player COM type library, which Mono cannot load.
// The program imports the namespace but calls nothing in it.
namespace WMPLib
{
}
