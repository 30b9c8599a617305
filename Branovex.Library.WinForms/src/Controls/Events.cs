/*
 * Defines the KeyPressed event contract: handlers receive the pressed keys and return true to mark
 * the key handled. A changed PressedKeys is never passed on to the grid, which uses its own
 * keyData.
 */
using System.Windows.Forms;

namespace Branovex.Library.WinForms.Controls
{
    public class Events
    {
	    #region Events
	    public delegate bool KeyPressedEventHandler(object sender, KeyPressedEventArgs args);
	
	    public class KeyPressedEventArgs
	    {
		    public Keys PressedKeys
		    {
			    get{return m_objPressedKeys;}
			    set{m_objPressedKeys = value;}
		    }
		    private Keys m_objPressedKeys;
		
		    public KeyPressedEventArgs(Keys keys)
		    {
			    m_objPressedKeys = keys;
		    }
	    }
	    #endregion
    }
}
