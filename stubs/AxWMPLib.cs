// Stand-in for AxWMPLib, the ActiveX wrapper of the Windows Media Player control, which Mono
// cannot host. The program imports the namespace but calls nothing in it.
namespace AxWMPLib
{
}
