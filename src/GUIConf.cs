/// <summary> 
/// GUIConf holds the shared GUI configuration values
/// </summary>
class GUIConf
{
    /// <summary>
    /// Every field is static, so all GUIConf instances read and write the same values, and a value
    /// set through one instance is seen through any other for the life of the process.
    /// </summary>
    static string m_EnSnmp;
    static string m_SnmpRecvIp;

    static string m_EnMail;
    static string m_SmtpIp;
    static string m_SmtpPort;
    static string m_Sender;
    static string m_Recipient;

    /// <summary>
    /// These four flags start as the string "false", while the settings above stay null until a
    /// setter runs.
    /// </summary>
    static string m_FanFailSent = "false";
    static string m_PwrFailSent = "false";
    static string m_VoltageFailSent = "false";
    static string m_TempFailSent = "false";

    /// <summary>
    /// The constructor does nothing; an instance only gives property access to the shared static
    /// fields.
    /// </summary>
    public GUIConf()
    {

    }
    /// <summary>
    /// Each property wraps one static field directly, with no checks or conversion.
    /// </summary>
    public string enSnmp
    {
        get { return m_EnSnmp; }
        set { m_EnSnmp = value; }
    }
    public string snmpRecvIp
    {
        get { return m_SnmpRecvIp; }
        set { m_SnmpRecvIp = value; }
    }
    public string enMail
    {
        get { return m_EnMail; }
        set { m_EnMail = value; }
    }
    public string smtpIp
    {
        get { return m_SmtpIp; }
        set { m_SmtpIp = value; }
    }
    public string smtpPort
    {
        get { return m_SmtpPort; }
        set { m_SmtpPort = value; }
    }
    public string sender
    {
        get { return m_Sender; }
        set { m_Sender = value; }
    }
    public string recipient
    {
        get { return m_Recipient; }
        set { m_Recipient = value; }
    }
    public string fanFailSent
    {
        get { return m_FanFailSent; }
        set { m_FanFailSent = value; }
    }
    public string pwrFailSent
    {
        get { return m_PwrFailSent; }
        set { m_PwrFailSent = value; }
    }
    public string tempFailSent
    {
        get { return m_TempFailSent; }
        set { m_TempFailSent = value; }
    }
    public string voltageFailSent
    {
        get { return m_VoltageFailSent; }
        set { m_VoltageFailSent = value; }
    }
}
