namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The instrument a batch was acquired on; Undefined when it is not known, Any for settings
    /// that apply to every instrument.
    /// </summary>
    public enum InstrumentType
    {
        Undefined,
        Any,
        MS,
        MSMS,
        GPC
    }

    public enum ScanType
    {
        SIM,
        MRM,
        ReactionMonitoring
    }

    public enum SampleType
    {
        Blank
    }

    public enum NumericColumnCategory
    {
        Area,
        Amount
    }

    public enum MethodEditTaskMode
    {
        Compounds,
        Calibration
    }

    public enum OutlierColumns
    {
        Area,
        Response
    }

    public enum IntegratorType
    {
        Genie
    }

    public enum CurveFitType
    {
        Linear,
        Quadratic
    }

    public enum CurveFitOrigin
    {
        Ignore,
        Force
    }

    public enum CurveFitWeighting
    {
        None,
        OneOverX
    }
}
