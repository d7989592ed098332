namespace Quatevia.GENRSA
{
    partial class CtrlValSejour
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponents()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
