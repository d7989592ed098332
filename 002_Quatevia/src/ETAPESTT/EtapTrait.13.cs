namespace ETAPESTT
{	
   public partial class EtapTrait
    {
    }
}
