namespace PowerMeterUtility.Actions
{
    /// <summary>
    /// A named value of the meter's live block, with its unit.
    /// </summary>
    public class PMRegister
    {
        public string Name;
        public string Unit;
    }

    public class FloatPMRegister : PMRegister
    {
        public FloatPMRegister(string name, string unit)
        {
            Name = name;
            Unit = unit;
        }
    }
}
