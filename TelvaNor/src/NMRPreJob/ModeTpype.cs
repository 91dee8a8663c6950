/*
 * NMR pre-job modes: standard T2 logging, Double_TW or Double_TE.
 */
namespace NMRPreJob
{
    public enum ModeTpype
    {
        Standard_T2_Logging,
        Double_TW,
        Double_TE
    }
}
