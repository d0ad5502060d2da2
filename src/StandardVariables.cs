namespace WordExportPlugin
{
    /// <summary>
    /// The built-in commands. Each value is an index into Word's CommandTextList, so the values
    /// run from 0 without gaps.
    /// </summary>
    public enum StandardVariables
    {
        TotalTimeSpend,
        CurrentDate,
        StartDate,
        EndDate,
        ProjectName,
        ProjectID,
        ProjectTimeSpend,
        TaskCatName,
        TaskCatID,
        TaskCatTimespend,
        TaskName,
        TaskID,
        TaskStartDateTime,
        TaskEndDateTime,
        TaskTimeSpend,
        TaskDescription,
        ClientCompanyName,
        ClientContactPerson1givenname,
        ClientContactPerson1surname,
        ClientContactPersonGender,
        ClientContactPerson1title,
        ClientStreet,
        ClientStreetNumber,
        ClientZipCode,
        ClientCity,
        ClientState,
        ClientCountry,
        ClientTelephone,
        ClientID,
        ClientTimespend
    }
}
