/*
 * Carries the current tab and the tab about to be selected to StyledTabControl handlers. Setting
 * Cancel keeps the current tab.
 */
using System;
using System.Windows.Forms;

public sealed class TabPageEventArgs : System.EventArgs
{
    // Private Fields

	private TabPage sourceTab, targetTab;
	
	// Public Fields
	
	public bool Cancel;

	// Public Constructors

	public TabPageEventArgs(System.Windows.Forms.TabPage selectedTab, System.Windows.Forms.TabPage contextTab )
	{
		sourceTab = selectedTab;
		targetTab = contextTab;
	}

	// Public Methods

	public System.Windows.Forms.TabPage GetSourceTab()
	{
		return sourceTab;
	}
	public System.Windows.Forms.TabPage GetTargetTab()
	{
		return targetTab;
	}
	
	}
