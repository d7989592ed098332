using Quatevia.ePOP3.Interface.Client;

namespace Quatevia.ePOP3
{
    /// <summary>Transmission of the basket to the collection server.</summary>
    public partial class Basket
    {
        /// <summary>Sends the files of the basket, in the order they were added, in one connection.</summary>
        public void Send(EPOPClientConfiguration configuration)
        {
            ClientTransmitter.TransmitBasket(this, configuration);
        }
    }
}
