namespace JBodForm
{
/// <summary> 
/// Resource shared by the main form and its dialogs
/// </summary>
    public class resourceMgr
    {
        //main form, set by Form1
        public Form1 formmain;
    }
}
