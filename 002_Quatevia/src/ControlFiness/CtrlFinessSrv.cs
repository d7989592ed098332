using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ControlFiness
{
    /// <summary>
    /// Lookups in the FINESS reference file: a text file of ';'-separated fields whose first line
    /// names the columns (NoFinessEta, FinessJuridique, Mco, MODALITE_EXEQ, MTIF, STATUT; in any
    /// order, a missing column reads as empty). The file is read on the first lookup; a missing
    /// file gives no entry.
    /// </summary>
    public class CtrlFinessSrv
    {
        private readonly string _fichierReferentiel;
        private List<CtrlFiness> _entrees;
        private List<CtrlFiness> _derniereRecherche = new List<CtrlFiness>();

        public CtrlFinessSrv(string fichierReferentiel)
        {
            _fichierReferentiel = fichierReferentiel;
        }

        private List<CtrlFiness> Entrees
        {
            get
            {
                if (_entrees == null)
                    _entrees = Lire();
                return _entrees;
            }
        }

        private List<CtrlFiness> Lire()
        {
            var entrees = new List<CtrlFiness>();
            if (string.IsNullOrEmpty(_fichierReferentiel) || !File.Exists(_fichierReferentiel))
                return entrees;
            string[] lignes = File.ReadAllLines(_fichierReferentiel, Encoding.Default);
            if (lignes.Length == 0)
                return entrees;
            string[] entete = lignes[0].Split(';').Select(c => c.Trim()).ToArray();
            Func<string[], string, string> champ = (valeurs, nom) =>
            {
                int i = Array.FindIndex(entete, c => string.Equals(c, nom, StringComparison.OrdinalIgnoreCase));
                return i >= 0 && i < valeurs.Length ? valeurs[i].Trim() : string.Empty;
            };
            foreach (string ligne in lignes.Skip(1).Where(l => l.Trim() != string.Empty))
            {
                string[] valeurs = ligne.Split(';');
                entrees.Add(new CtrlFiness
                {
                    NoFinessEta = champ(valeurs, "NoFinessEta"),
                    FinessJuridique = champ(valeurs, "FinessJuridique"),
                    Mco = champ(valeurs, "Mco"),
                    MODALITE_EXEQ = champ(valeurs, "MODALITE_EXEQ"),
                    MTIF = champ(valeurs, "MTIF"),
                    STATUT = champ(valeurs, "STATUT")
                });
            }
            return entrees;
        }

        private static string Valeur(CtrlFiness entree, NomColonne colonne)
        {
            return colonne == NomColonne.nogeo || colonne == NomColonne.cFINESS_GEO ? entree.NoFinessEta : entree.FinessJuridique;
        }

        /// <summary>
        /// The entries whose column holds the value (compared without surrounding blanks); they
        /// are kept for VerifFinessListe.
        /// </summary>
        public List<CtrlFiness> RechListFinessParCol(NomColonne colonne, string valeur)
        {
            string cherche = (valeur ?? string.Empty).Trim();
            _derniereRecherche = Entrees.Where(e => Valeur(e, colonne) == cherche).ToList();
            return _derniereRecherche;
        }

        private static bool Correspond(CtrlFiness entree, string finess, Champ champ)
        {
            switch (champ)
            {
                case Champ.FinessGeographique: return entree.NoFinessEta == finess;
                case Champ.fi: return entree.FinessJuridique == finess;
                default: return entree.NoFinessEta == finess || entree.FinessJuridique == finess;
            }
        }

        /// <summary>
        /// True when the number belongs to the reference establishment: among the entries whose
        /// legal-entity or geographic number is the reference, one has it in the given field.
        /// </summary>
        public bool VerifFiness(string finessReference, string finess, Champ champ)
        {
            string reference = (finessReference ?? string.Empty).Trim(), numero = (finess ?? string.Empty).Trim();
            return Entrees.Where(e => e.FinessJuridique == reference || e.NoFinessEta == reference)
                          .Any(e => Correspond(e, numero, champ));
        }

        /// <summary>
        /// True when the number is in the given field of one of the entries of the last search
        /// (RechListFinessParCol); without a previous result, same as VerifFiness.
        /// </summary>
        public bool VerifFinessListe(string finessReference, string finess, Champ champ)
        {
            if (_derniereRecherche.Count == 0)
                return VerifFiness(finessReference, finess, champ);
            string numero = (finess ?? string.Empty).Trim();
            return _derniereRecherche.Any(e => Correspond(e, numero, champ));
        }

        /// <summary>True when the number does not respect the reference (VerifFiness fails).</summary>
        public bool Controle(string finessReference, string finess, Champ champ)
        {
            return !VerifFiness(finessReference, finess, champ);
        }
    }
}
