/*
 * Nests two step enums in Etapes; Genrsa lists steps from AppelGENRSADll through FinTraitement.
 */
namespace Quatevia.GENRSA
{
  internal partial class Etapes
  {
    public Etapes()
    {
      InitializeComponents();
    }
    public enum FichComp
    {
      CreerRSSAdmin,
      ttDmi,
      ttMed,
      ttMedAtu,
      ttMedThrombo,
      ttPo,
      ttPie,
      ttDip,
      ttOrp
    }

    public enum Genrsa
    {
      /// <summary>
      /// No member has an explicit value, so numbering starts at zero and follows declaration
      /// order; inserting or reordering a member renumbers every later one.
      /// </summary>
      AppelGENRSADll,
      AnalyseFicTra,
      CreaFicLegEtSta,
      ChainageEtape1,
      ChainageMereEnfant,
      CreationTableInfoRSS,
      ChainageEtape2,
      CreationTableInfoRSA,
      CtlSejNonValorises,
      TraitFichComp,
      TraitRadiationsPartielles,
      TraitFicLegExport,
      GestionLogFichComp,
      CalculNoAno,
      Finalisation,
      FinTraitement
    }
  }
}
