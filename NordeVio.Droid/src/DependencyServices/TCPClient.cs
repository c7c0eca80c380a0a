/*
 * Declares the callback shape for received packet bytes and how many were read.
 */
namespace NordeVio.Droid.DependencyServices
{
    public delegate void ClientHandlePacketData(byte[] data, int bytesRead);
}
