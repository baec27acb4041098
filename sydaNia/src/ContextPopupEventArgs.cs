using System;

/// <summary>
/// Provides data for the ContextPopup event.
/// </summary>
public class ContextPopupEventArgs : EventArgs
{
	private int m_x;
	private int m_y;
	/// <summary>
	/// Public field that starts false. Handlers set it to true to ask for the popup to be
	/// cancelled.
	/// </summary>
	public bool Cancel;

	/// <summary>
	/// Initializes a new instance of the ContextPopupEventArgs.
	/// </summary>
	/// <param name="x">Mouse X position.</param>
	/// <param name="y">Mouse Y position.</param>
	public ContextPopupEventArgs(int x, int y)
	{
		m_x = x;
		m_y = y;
		this.Cancel = false;
	}

	/// <summary>
	/// Mouse X position.
	/// </summary>
	public int X
	{
		get { return m_x; }
	}

	/// <summary>
	/// Mouse Y position.
	/// </summary>
	public int Y
	{
		get { return m_y; }
	}
}
