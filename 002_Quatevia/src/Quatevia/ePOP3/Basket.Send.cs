namespace Quatevia.ePOP3
{
    public partial class Basket
    {
        /// <summary>Transmet les fichiers du panier au serveur de collecte décrit par la configuration.</summary>
        public void Send(EPOPClientConfiguration configuration)
        {
            Quatevia.ePOP3.Interface.Client.ClientTransmitter.TransmitBasket(this, configuration);
        }
    }
}
