/*
 * Gives static access to the MainForm instance through MainForm.Instance.
 */
namespace PowerMeterUtility
{
    class Globals
    {
        public static MainForm MainForm
        {
            get { return MainForm.Instance; }
        }
    }
}
