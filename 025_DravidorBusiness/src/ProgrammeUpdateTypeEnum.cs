namespace Dravidor.Business {
    public enum ProgrammeUpdateTypeEnum {
        None = 0,
        Internet,
        SetupExePath
    }
}
