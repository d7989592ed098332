/*
 * Sends a basket's files to the ePOP collection server over one TCP connection, either direct or
 * tunnelled through an HTTP proxy, and optionally wrapped in TLS. TransmitBasket gets the socket
 * from Connecter, waits for the greeting, then sends USER, PASS, one STOR per file and QUIT, each
 * answered by one line. A reply that does not start with +OK throws, and the using block then
 * closes the connection.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace Quatevia.ePOP3.Interface.Client
{
    /// <summary>
    /// Transmet les fichiers d'un panier au serveur de collecte ePOP (TCP, protocole en lignes : USER, PASS,
    /// STOR nom taille suivi des octets, QUIT ; réponses "+OK" ou "-ERR message"), en direct ou
    /// par un proxy HTTP (CONNECT), chiffré (TLS) si la configuration le demande.
    /// </summary>
    public static class ClientTransmitter
    {
        /// <summary>
        /// Envoie les fichiers du panier en une connexion ; vrai quand le serveur les a tous reçus,
        /// une exception s'il en refuse un.
        /// </summary>
        public static bool TransmitBasket(Quatevia.ePOP3.Basket basket, Quatevia.ePOP3.EPOPClientConfiguration configuration)
        {
            if (basket.Files.Count == 0)
                throw new Exception("Le panier à transmettre est vide.");
            // Credentials typed at login take precedence over the saved ePMSI account. The name
            // and password always come from the same source, chosen by whether UserName is empty.
            string user = !string.IsNullOrEmpty(configuration.UserName) ? configuration.UserName : configuration.EpmsiUser;
            string pwd = !string.IsNullOrEmpty(configuration.UserName) ? configuration.Password : configuration.EpmsiPassword;

            using (TcpClient client = Connecter(configuration))
            {
                Stream flux = client.GetStream();
                if (configuration.EncryptTransmission)
                {
                    SslStream ssl = new SslStream(flux);
                    ssl.AuthenticateAsClient(configuration.EpopServerIP);
                    flux = ssl;
                }
                Reponse(flux);
                Commande(flux, "USER " + user);
                Commande(flux, "PASS " + pwd);
                foreach (string fichier in basket.Files)
                {
                    byte[] contenu = File.ReadAllBytes(fichier);
                    // The byte count tells the server where the raw content ends: for example STOR
                    // a.txt 1024 is followed by 1024 bytes with no CRLF, and the reply is read
                    // after the bytes.
                    Envoyer(flux, "STOR " + Path.GetFileName(fichier) + " " + contenu.Length);
                    flux.Write(contenu, 0, contenu.Length);
                    Reponse(flux);
                }
                Commande(flux, "QUIT");
            }
            return true;
        }

        private static TcpClient Connecter(Quatevia.ePOP3.EPOPClientConfiguration c)
        {
            // DirectConnect bypasses the proxy even when UseProxy is set.
            if (!c.UseProxy || c.DirectConnect)
                return new TcpClient(c.EpopServerIP, c.EpopServerPort);

            TcpClient client = new TcpClient(c.ProxyHost, c.ProxyPort);
            // Envoyer appends another CRLF, so the request ends with the blank line that HTTP
            // requires. Without authentication the request is CONNECT host:port HTTP/1.0 followed
            // by two CRLF.
            string demande = "CONNECT " + c.EpopServerIP + ":" + c.EpopServerPort + " HTTP/1.0\r\n";
            if (c.UseProxyAutentification)
                demande += "Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(c.ProxyUser + ":" + c.ProxyPassword)) + "\r\n";
            Envoyer(client.GetStream(), demande);
            string statut = LireLigne(client.GetStream());
            // The status code is the second word, as in HTTP/1.0 200 OK. Any other code, or a line
            // without a space, closes the socket and throws.
            if (statut.Split(' ').Length < 2 || statut.Split(' ')[1] != "200")
            {
                client.Close();
                throw new Exception("Connexion refusée par le proxy : " + statut);
            }
            // Drains the proxy's remaining header lines up to the blank one (or end of stream), so
            // the next line read is the server's greeting.
            while (LireLigne(client.GetStream()) != "") { }
            return client;
        }

        private static void Commande(Stream flux, string ligne)
        {
            Envoyer(flux, ligne);
            Reponse(flux);
        }

        private static void Envoyer(Stream flux, string ligne)
        {
            byte[] b = Encoding.UTF8.GetBytes(ligne + "\r\n");
            flux.Write(b, 0, b.Length);
        }

        private static void Reponse(Stream flux)
        {
            string r = LireLigne(flux);
            if (!r.StartsWith("+OK"))
                throw new Exception("Le serveur de collecte a refusé la transmission : " + r);
        }

        private static string LireLigne(Stream flux)
        {
            StringBuilder sb = new StringBuilder();
            int c;
            // Reads up to LF or end of stream, dropping CR. Each byte becomes one char, and a
            // closed stream yields a partial or empty line.
            while ((c = flux.ReadByte()) != -1 && c != '\n')
                if (c != '\r') sb.Append((char)c);
            return sb.ToString();
        }
    }
}
