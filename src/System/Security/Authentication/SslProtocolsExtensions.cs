/*
 * Exposes the Tls12 and Tls11 SslProtocols values as public constants on a static class.
 */
namespace System.Security.Authentication
{
    public static class SslProtocolsExtensions
    {

        public const SslProtocols Tls12 = SslProtocols.Tls12;

        public const SslProtocols Tls11 = SslProtocols.Tls11;
	}
}
