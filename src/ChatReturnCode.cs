/*
 * Short-sized chat return codes; only success, zero, is named.
 */
namespace ChatServiceLayer.Photon
{
    internal enum ChatReturnCode : short
    {
        Ok = 0
    }
}
