/// <summary>Called before a tab switch; setting e.Cancel blocks it.</summary>
public delegate void TabSelectingEventHandler(object sender, TabPageEventArgs e);
