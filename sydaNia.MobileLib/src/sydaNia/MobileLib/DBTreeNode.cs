using System;
using System.Windows.Forms;

using sydaNia.MobileLib.Win32;
using static sydaNia.MobileLib.Win32.STRUCTs;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Erstellt das Controll für den Navigationsbaum
	/// </summary>
	public class DBTreeNode: TreeNode
	{
		/// <summary>
		/// Speichert die ID des Datensatzes aus der DB zwischen die mit dem Knoten verbunden ist.
		/// </summary>
		public string ID;

		/// <summary>
		/// A non-null parent attaches the node at once. A null parent leaves it a root node.
		/// </summary>
		public DBTreeNode( string aID, DBTreeNode aParentNode ) : base()
		{
			ID = aID;
			m_parentNode = aParentNode;
			if ( m_parentNode != null ) 
			{
				m_parentNode.Nodes.Add (this);
				m_IsRootNode = false;
			}
		}
		
		public DBTreeNode( string aID, string aText, DBTreeNode aParentNode ) : this( aID, aParentNode )
		{
			this.Text = aText;
		}

		public DBTreeNode ParentNode
		{
			get
			{
				return m_parentNode;
			}
			set
			{
				// Remove old parent
				if ( ( m_parentNode != null ) && m_parentNode.Nodes.Contains( this ) )
				{
					m_parentNode.Nodes.Remove( this );
				}

				m_parentNode = value;
				
				if(value == null)
				{
					m_IsRootNode = true;
				}
				else
				{
					m_IsRootNode = false;
					// Guards against adding the node twice.
					if (!m_parentNode.Nodes.Contains(this ) )
					{
						m_parentNode.Nodes.Add( this );
					}
				}
			}
		}

		/// <summary>
		/// Speichert den Parent-Knoten diesen Knotens
		/// </summary>
		private DBTreeNode m_parentNode;

		public bool IsRootNode
		{
			get
			{
				return m_IsRootNode;
			}
		}
		/// <summary>
		/// Ist der Knoten der unterste Knoten (hat einen Parent) oder der oberste
		/// </summary>
		private bool m_IsRootNode = true;


		public RECT ItemRECT 
		{ 
			get
			{
				RECT rect;
				rect = new RECT();

				if (Handle!= IntPtr.Zero)
				{
					// TVM_GETITEMRECT takes the item handle in the first RECT field on input.
					// wParam 1 asks for the text area only. An unrealised node returns an empty
					// RECT.
					rect.left = (int)Handle;
					PInvoke.SendMessage(TreeView.Handle, (int)Msgs.TVM_GETITEMRECT, 1, ref rect);
				}

				return rect;
			}
		}
	}
}
