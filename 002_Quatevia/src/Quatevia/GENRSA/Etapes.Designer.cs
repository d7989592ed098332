namespace Quatevia.GENRSA
{
    partial class Etapes
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponents()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
