namespace ETAPESTT
{
    /// <summary>
    /// A medical unit and its geographic FINESS number, as listed in a warning; two pairs with the
    /// same values are equal.
    /// </summary>
    public class UmFinessGeo<T1, T2>
    {
        public T1 um;
        public T2 fgeo;

        public UmFinessGeo(T1 um, T2 fgeo)
        {
            this.um = um;
            this.fgeo = fgeo;
        }

        public override bool Equals(object obj)
        {
            var autre = obj as UmFinessGeo<T1, T2>;
            return autre != null && Equals(um, autre.um) && Equals(fgeo, autre.fgeo);
        }

        public override int GetHashCode()
        {
            return (um == null ? 0 : um.GetHashCode()) * 31 + (fgeo == null ? 0 : fgeo.GetHashCode());
        }
    }
}
