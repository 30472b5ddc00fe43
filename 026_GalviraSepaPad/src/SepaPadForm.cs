/*
 * Edits a SEPA payment initiation document using a tree on the left and a detail panel on the
 * right. The tree mirrors the model in three levels: the payment initiation at the root, its
 * payment informations below it, and their transaction informations below those. Each node's Tag
 * holds the model object it shows. The Document setter is where a document is swapped in: it hides
 * the old panel, stores the document, shows the panel for its message type and rebuilds the tree.
 * Selecting a node passes the model objects on its path to the active panel, and the context menu
 * adds or removes model objects and patches the tree to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galvira.Sepa;

namespace Galvira.SepaPad
{
	public class SepaPadForm
		: System.Windows.Forms.Form
	{
		/// <summary>
		/// The context menu is built here rather than by the designer and is never assigned to the
		/// TreeView's ContextMenuStrip property. treeView_MouseUp shows it by hand, after it has
		/// enabled or disabled the items for the clicked node.
		/// </summary>
		public SepaPadForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Create the context menu for the TreeView
			//
			this.m_aContextMenu = new System.Windows.Forms.ContextMenuStrip();
			this.m_aNewContextMenuItem = new System.Windows.Forms.ToolStripMenuItem("New");
			this.m_aDeleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem("Delete");
			this.m_aContextMenu.Items.Add(this.m_aNewContextMenuItem);
			this.m_aContextMenu.Items.Add(this.m_aDeleteContextMenuItem);

			this.m_aNewContextMenuItem.Click += new System.EventHandler(this.NewContextMenuItem_Click);
			this.m_aDeleteContextMenuItem.Click += new System.EventHandler(this.DeleteContextMenuItem_Click);
		}

		/// <summary>
		/// The setter does nothing when given the same instance, so the panel and the tree are not
		/// rebuilt for an unchanged document.
		/// </summary>
		private SepaDocument Document
		{
			get
			{
				return this.m_aSepaDoc;
			}
			set
			{
				if (!object.ReferenceEquals(value, this.m_aSepaDoc))
				{
					// This must run before the field is replaced, because ActivePanel picks its
					// panel from the current document's MessageType. Hiding afterwards would hide
					// the new document's panel and leave the old one showing.
					this.HideActivePanel();
					this.m_aSepaDoc = value;
					this.ShowActivePanel();
					this.RefreshTreeView();
				}
			}
		}
		private SepaDocument m_aSepaDoc;

		private void HideActivePanel()
		{
			this.ShowActivePanel(false);
		}
		private void ShowActivePanel()
		{
			this.ShowActivePanel(true);
		}
		/// <summary>
		/// A document with no matching panel, or no document at all, gives a null ActivePanel, and
		/// then nothing is shown or hidden.
		/// </summary>
		private void ShowActivePanel(bool fShow)
		{
			Control aPanel = this.ActivePanel;
			if (aPanel != null)
			{
				aPanel.Visible = fShow;
			}
		}

		/// <summary>
		/// Maps pain001 to the credit transfer panel and pain008 to the direct debit panel. Any
		/// other message type, or no document, gives null.
		/// </summary>
		private SepaPaymentInitiationControl ActivePanel
		{
			get
			{
				if (this.m_aSepaDoc != null)
				{
					switch (this.m_aSepaDoc.MessageType)
					{
						case SepaMessageType.pain001:
							return this.CreditTransferPanel;
						case SepaMessageType.pain008:
							return this.DirectDebitPanel;
					}
				}

				return null;
			}
		}
		/// <summary>
		/// The panel is created on first use, filled into m_aContentPanel and kept hidden. Later
		/// calls return the same instance, so the two panels share the content area and only their
		/// Visible flags decide which one shows.
		/// </summary>
		private SepaCreditTransferPaymentInitiationPanel CreditTransferPanel
		{
			get
			{
				if (this.m_aCreditTransferPanel == null)
				{
					this.m_aCreditTransferPanel = new SepaCreditTransferPaymentInitiationPanel();
					this.m_aCreditTransferPanel.Dock = DockStyle.Fill;
					this.m_aCreditTransferPanel.Visible = false;
					this.m_aContentPanel.Controls.Add(this.m_aCreditTransferPanel);
				}
				return this.m_aCreditTransferPanel;
			}
		}
		SepaCreditTransferPaymentInitiationPanel m_aCreditTransferPanel;

		/// <summary>
		/// Built lazily the same way as CreditTransferPanel and kept for the life of the form.
		/// </summary>
		private SepaDirectDebitPaymentInitiationPanel DirectDebitPanel
		{
			get
			{
				if (this.m_aDirectDebitPanel == null)
				{
					this.m_aDirectDebitPanel = new SepaDirectDebitPaymentInitiationPanel();
					this.m_aDirectDebitPanel.Dock = DockStyle.Fill;
					this.m_aDirectDebitPanel.Visible = false;
					this.m_aContentPanel.Controls.Add(this.m_aDirectDebitPanel);
				}
				return this.m_aDirectDebitPanel;
			}
		}
		SepaDirectDebitPaymentInitiationPanel m_aDirectDebitPanel;
		
		internal void RefreshTreeView()
		{
			this.RefreshTreeView(null);
		}

		/// <summary>
		/// Rebuilds the whole tree from the model and then reselects the node whose Tag is the same
		/// instance as tagOfNodeToSelect. If nothing matches, including when the argument is null
		/// (every node built here has a non-null Tag), the root is selected. With no document, the
		/// tree is simply left empty.
		/// </summary>
		internal void RefreshTreeView(object tagOfNodeToSelect)
		{
			System.Diagnostics.Debug.Assert(this.m_aTreeView != null);
			this.m_aTreeView.Nodes.Clear();

			if (this.m_aSepaDoc != null)
			{
				// The cast throws if the document's message is not a SepaPaymentInitiation.
				SepaPaymentInitiation aPaymentInitiation = (SepaPaymentInitiation)this.m_aSepaDoc.Message;
				TreeNode aTreeNode = new TreeNode(this.MakeNodeName(aPaymentInitiation));
				aTreeNode.Tag = aPaymentInitiation;

				SepaPaymentInformations aPaymentInformations = aPaymentInitiation.PaymentInformations;
				if (aPaymentInformations != null)
				{
					int nPaymentInformationCount = aPaymentInformations.Count;
					for (int i = 0; i != nPaymentInformationCount; ++i)
					{
						SepaPaymentInformation aPaymentInformation = aPaymentInformations[i];
						System.Diagnostics.Debug.Assert(aPaymentInformation != null);
						this._AddPaymentInformation(aTreeNode, aPaymentInformation);
					}
				}

				this.m_aTreeView.Nodes.Add(aTreeNode);

				// _FindNode reads Nodes[0], so this search is valid only after the root has been
				// added on the line above.
				TreeNode aSelectThisNode = this._FindNode(tagOfNodeToSelect);
				if (aSelectThisNode == null)
				{
					aSelectThisNode = this.m_aTreeView.Nodes[0];
				}
				aSelectThisNode.EnsureVisible();
				this.m_aTreeView.SelectedNode = aSelectThisNode;
			}

			return;
		}

		private TreeNode _FindNode(object tagOfNode)
		{
			return this._FindNode(this.m_aTreeView.Nodes[0], tagOfNode);
		}

		/// <summary>
		/// Depth-first search that checks a node before its children and returns the first node
		/// whose Tag is the same reference. Equal but distinct objects do not match.
		/// </summary>
		private TreeNode _FindNode(TreeNode node, object tagOfNode)
		{
			if (object.ReferenceEquals(node.Tag, tagOfNode))
			{
				return node;
			}
			else
			{
				foreach (TreeNode aNode in node.Nodes)
				{
					TreeNode aFoundNode = _FindNode(aNode, tagOfNode);
					if (aFoundNode != null)
					{
						return aFoundNode;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The node and all of its transaction children are built before the node is attached to
		/// the parent. The transaction nodes come from the model collection as it stands at this
		/// moment.
		/// </summary>
		private TreeNode _AddPaymentInformation(TreeNode aParentNode, SepaPaymentInformation aSepaPaymentInformation)
		{
			System.Diagnostics.Debug.Assert(aParentNode != null);
			System.Diagnostics.Debug.Assert(aSepaPaymentInformation != null);

			TreeNode aPaymentInformationNode = new TreeNode(this.MakeNodeName(aSepaPaymentInformation));
			aPaymentInformationNode.Tag = aSepaPaymentInformation;

			SepaTransactionInformations aTransactionInformationCollection = aSepaPaymentInformation.TransactionInformations;
			if (aTransactionInformationCollection != null)
			{
				int nTransactionCount = aTransactionInformationCollection.Count;
				for (int j = 0; j != nTransactionCount; ++j)
				{
					SepaTransactionInformation aTransactionInformation = aTransactionInformationCollection[j];
					System.Diagnostics.Debug.Assert(aTransactionInformation != null);
					this._AddTransactionInformation(aPaymentInformationNode, aTransactionInformation);
				}
			}
			aParentNode.Nodes.Add(aPaymentInformationNode);

			return aPaymentInformationNode;
		}

		private TreeNode _AddTransactionInformation(TreeNode aParentNode, SepaTransactionInformation aSepaTransactionInformation)
		{
			System.Diagnostics.Debug.Assert(aParentNode != null);
			System.Diagnostics.Debug.Assert(aSepaTransactionInformation != null);

			TreeNode aTransactionInformationNode = new TreeNode(this.MakeNodeName(aSepaTransactionInformation));
			aTransactionInformationNode.Tag = aSepaTransactionInformation;
			aParentNode.Nodes.Add(aTransactionInformationNode);

			return aTransactionInformationNode;
		}

		private string MakeNodeName(SepaPaymentInitiation aSepaPaymentInitiation)
		{
			System.Diagnostics.Debug.Assert(aSepaPaymentInitiation != null);
			// Only the two message types with panels have labels. Any other type throws
			// NotSupportedException, which also aborts RefreshTreeView.
			switch (aSepaPaymentInitiation.MessageType)
			{
				case SepaMessageType.pain001:
					return "SepaCreditTransferPaymentInitiation";
				case SepaMessageType.pain008:
					return "SepaDirectDebitPaymentInitiation";
				default:
					System.Diagnostics.Debug.Fail("not implemented");
					throw new System.NotSupportedException();
			}
		}

		private string MakeNodeName(SepaPaymentInformation aSepaPaymentInformation)
		{
			System.Diagnostics.Debug.Assert(aSepaPaymentInformation != null);
			// The runtime type chooses the overload. Anything that is not a credit transfer is
			// cast as direct debit, so any other subtype fails the assert and then the cast.
			if (aSepaPaymentInformation is SepaCreditTransferPaymentInformation)
			{
				return this.MakeNodeName((SepaCreditTransferPaymentInformation)aSepaPaymentInformation);
			}
			System.Diagnostics.Debug.Assert(aSepaPaymentInformation is SepaDirectDebitPaymentInformation);
			return this.MakeNodeName((SepaDirectDebitPaymentInformation)aSepaPaymentInformation);
		}

		private string MakeNodeName(SepaCreditTransferPaymentInformation aSepaCreditTransferPaymentInformation)
		{
			System.Diagnostics.Debug.Assert(aSepaCreditTransferPaymentInformation != null);
			return "SepaCreditTransferPaymentInformation";
		}

		private string MakeNodeName(SepaDirectDebitPaymentInformation aSepaDirectDebitPaymentInformation)
		{
			System.Diagnostics.Debug.Assert(aSepaDirectDebitPaymentInformation != null);
			return "SepaDirectDebitPaymentInformation";
		}

		private string MakeNodeName(SepaTransactionInformation aSepaTransactionInformation)
		{
			System.Diagnostics.Debug.Assert(aSepaTransactionInformation != null);
			// Dispatches on the runtime type in the same way as the payment information overload.
			if (aSepaTransactionInformation is SepaCreditTransferTransactionInformation)
			{
				return this.MakeNodeName((SepaCreditTransferTransactionInformation)aSepaTransactionInformation);
			}
			System.Diagnostics.Debug.Assert(aSepaTransactionInformation is SepaDirectDebitTransactionInformation);
			return this.MakeNodeName((SepaDirectDebitTransactionInformation)aSepaTransactionInformation);
		}

		private string MakeNodeName(SepaCreditTransferTransactionInformation aSepaCreditTransferTransactionInformation)
		{
			return "SepaCreditTransferTransactionInformation";
		}

		private string MakeNodeName(SepaDirectDebitTransactionInformation aSepaDirectDebitTransactionInformation)
		{
			return "SepaDirectDebitTransactionInformation";
		}

		/// <summary>
		/// Records the node under the cursor on every button press, or null over empty space. A
		/// right click does not select a TreeView node by itself, so the node is selected here,
		/// which also raises AfterSelect and updates the panel.
		/// </summary>
		private void treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Diagnostics.Debug.Assert(object.ReferenceEquals(this.m_aTreeView, sender));
			this.m_aContextNode = this.m_aTreeView.GetNodeAt(e.Location);
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (this.m_aContextNode != null)
				{
					this.m_aTreeView.SelectedNode = this.m_aContextNode;
				}
			}
		}

		private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Sets the menu items for the kind of node first and then shows the menu, so each
			// parent keeps at least one child. For example, a payment information with one
			// transaction disables Delete on that transaction, and a root can never be deleted.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (this.m_aContextNode != null)
				{
					// New is available on the root (it adds a payment information with one
					// transaction) and on a payment information (it adds a transaction), but not
					// on a transaction.
					this.m_aNewContextMenuItem.Enabled = !(this.m_aContextNode.Tag is SepaTransactionInformation);
					if (this.m_aContextNode.Tag is SepaPaymentInitiation)
					{
						this.m_aDeleteContextMenuItem.Enabled = false;
					}
					else if (this.m_aContextNode.Tag is SepaPaymentInformation)
					{
						// This relies on a payment information node always having the root as its
						// parent, as RefreshTreeView builds it.
						SepaPaymentInitiation aPaymentInitiation = (SepaPaymentInitiation)this.m_aContextNode.Parent.Tag;
						this.m_aDeleteContextMenuItem.Enabled = (aPaymentInitiation.PaymentInformations.Count > 1);
					}
					else
					{
						System.Diagnostics.Debug.Assert(this.m_aContextNode.Tag is SepaTransactionInformation);
						TreeNode aTreeNodePaymentInformation = this.m_aContextNode.Parent;
						System.Diagnostics.Debug.Assert(aTreeNodePaymentInformation != null);
						System.Diagnostics.Debug.Assert(aTreeNodePaymentInformation.Tag is SepaPaymentInformation);
						SepaPaymentInformation aPaymentInformation = (SepaPaymentInformation)aTreeNodePaymentInformation.Tag;
						this.m_aDeleteContextMenuItem.Enabled = (aPaymentInformation.TransactionInformations.Count > 1);
					}

					this.m_aContextMenu.Show(this.m_aTreeView, e.Location);
				}
			}
		}

		/// <summary>
		/// Walks up from the selected node and fills in only the levels it passes. Selecting a
		/// payment information, for example, gives a null transaction, that payment information,
		/// and the initiation from its parent. If no initiation is reached, as when nothing is
		/// selected, the panel is hidden.
		/// </summary>
		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode aSelectedNode = this.m_aTreeView.SelectedNode;

			SepaPaymentInitiation aPaymentInitiation = null;
			SepaPaymentInformation aPaymentInformation = null;
			SepaTransactionInformation aTransactionInformation = null;
			
			TreeNode aNodeWalker = aSelectedNode;
			if (aNodeWalker != null && aNodeWalker.Tag is SepaTransactionInformation)
			{
				aTransactionInformation = (SepaTransactionInformation)aNodeWalker.Tag;
				aNodeWalker = aNodeWalker.Parent;
			}
			if (aNodeWalker != null && aNodeWalker.Tag is SepaPaymentInformation)
			{
				aPaymentInformation = (SepaPaymentInformation)aNodeWalker.Tag;
				aNodeWalker = aNodeWalker.Parent;
			}
			if (aNodeWalker != null && aNodeWalker.Tag is SepaPaymentInitiation)
			{
				aPaymentInitiation = (SepaPaymentInitiation)aNodeWalker.Tag;
			}

			if (aPaymentInitiation != null)
			{
				SepaPaymentInitiationControl aActivePanel = this.ActivePanel;
				if (aActivePanel != null)
				{
					// The panel gets the document's MessageInfo together with the three levels, so
					// it can show fields that depend on the message version.
					aActivePanel.Update(this.m_aSepaDoc.MessageInfo, aPaymentInitiation, aPaymentInformation, aTransactionInformation);
					aActivePanel.Visible = true;
				}
			}
			else
			{
				this.HideActivePanel();
			}
		}

		private void newCreditTransferPaymentInitiationV2ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.NewPaymentInitiation(SepaWellKnownMessageInfos.CreditTransferPaymentInitiationV2);
		}

		private void newCreditTransferPaymentInitiationV3ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.NewPaymentInitiation(SepaWellKnownMessageInfos.CreditTransferPaymentInitiationV3);
		}

		private void newDirectDebitPaymentInitiationV1ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.NewPaymentInitiation(SepaWellKnownMessageInfos.DirectDebitPaymentInitiationV1);
		}

		private void newDirectDebitPaymentInitiationV2ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.NewPaymentInitiation(SepaWellKnownMessageInfos.DirectDebitPaymentInitiationV2);
		}
		
		/// <summary>
		/// A failed load shows the full exception text and leaves the current document as it was. A
		/// null result from NewDocument is also ignored.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DialogResult aResult = this.openFileDialog.ShowDialog(this);
			if (aResult == DialogResult.OK)
			{
				try
				{
					SepaDocument aSepaDoc = SepaDocument.NewDocument(this.openFileDialog.FileName);
					if (aSepaDoc != null)
					{
						this.Document = aSepaDoc;
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.ToString(), "Load failed.");
				}
			}
		}

		/// <summary>
		/// Only Cancel stops the save, so any other dialog result goes on to write the file.
		/// </summary>
		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DialogResult aResult = this.saveFileDialog.ShowDialog(this);
			if (aResult == DialogResult.Cancel)
			{
				return;
			}

			try
			{
				// Write first to tempoary buffer in case an exception is thrown.
				this._WriteDocument(new System.IO.MemoryStream());

				//write content to file
				using (System.IO.Stream aStream = System.IO.File.Create(this.saveFileDialog.FileName))
				{
					// The first write into the memory buffer is thrown away. Its only job is to
					// let a serialization failure surface before File.Create truncates an existing
					// file.
					this._WriteDocument(aStream);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString(), "Save failed.");
			}
		}

		private void _WriteDocument(System.IO.Stream aStream)
		{
			System.Diagnostics.Debug.Assert(aStream != null);
			this.Document.WriteDocument(aStream);
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
					
		private void NewPaymentInitiation(SepaWellKnownMessageInfos nWellKnownMessageInfo)
		{
			this.NewPaymentInitiation(SepaMessageInfo.Create(nWellKnownMessageInfo));
		}

		/// <summary>
		/// The new message gets one payment information holding one transaction before it is
		/// wrapped in a document. This gives a full three-level tree and meets the one-child
		/// minimum that the Delete rules keep.
		/// </summary>
		private void NewPaymentInitiation(SepaMessageInfo aMessageInfo)
		{
			System.Diagnostics.Debug.Assert(aMessageInfo != null);
			SepaPaymentInitiation aPaymentInitiation = (SepaPaymentInitiation)aMessageInfo.NewMessage();
			System.Diagnostics.Debug.Assert(aPaymentInitiation != null);

			SepaTransactionInformation aTransactionInformation = this._AddNewTransactionInformation(this._AddNewPaymentInformation(aPaymentInitiation));

			SepaDocument aDocument = new SepaDocument(aMessageInfo, aPaymentInitiation);
			// A new SepaDocument is always a different instance, so the setter always runs and the
			// tree is rebuilt with the root selected. The lines below then move the selection to
			// the new transaction.
			this.Document = aDocument;

			TreeNode aSelectNode = this._FindNode(aTransactionInformation);
			System.Diagnostics.Debug.Assert(aSelectNode != null);
			aSelectNode.EnsureVisible();
			this.m_aTreeView.SelectedNode = aSelectNode;
		}

		private void NewContextMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Debug.Assert(this.m_aContextNode != null);
			System.Diagnostics.Debug.Assert(this.m_aSepaDoc != null);
 			System.Diagnostics.Debug.Assert(
				this.m_aContextNode.Tag is SepaPaymentInitiation ||
				this.m_aContextNode.Tag is SepaPaymentInformation);

			TreeNode aTreeNodePaymentInformation, aTreeNodeTransactionInformation;
			// The tree is patched in place instead of rebuilt, so nodes keep their expanded state.
			if (this.m_aContextNode.Tag is SepaPaymentInitiation)
			{
				SepaPaymentInitiation aPaymentInitiation = (SepaPaymentInitiation)this.m_aContextNode.Tag;
				SepaPaymentInformation aPaymentInformation = this._AddNewPaymentInformation(aPaymentInitiation);
				// The payment information node is built before its transaction is added to the
				// model. If the transaction were added first, _AddPaymentInformation would create
				// a node for it, and the line below would add it a second time.
				aTreeNodePaymentInformation = this._AddPaymentInformation(this.m_aContextNode, aPaymentInformation);
			}
			else
			{
				aTreeNodePaymentInformation = this.m_aContextNode;
			}

			System.Diagnostics.Debug.Assert(aTreeNodePaymentInformation.Tag is SepaPaymentInformation);
			aTreeNodeTransactionInformation = this._AddTransactionInformation(aTreeNodePaymentInformation, this._AddNewTransactionInformation((SepaPaymentInformation)aTreeNodePaymentInformation.Tag));

			aTreeNodeTransactionInformation.EnsureVisible();
			this.m_aTreeView.SelectedNode = aTreeNodeTransactionInformation;
		}

		/// <summary>
		/// The model object is removed from its parent's collection, found through the parent
		/// node's Tag, before its tree node is removed. This keeps the tree and the model in step.
		/// </summary>
		private void DeleteContextMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Debug.Assert(this.m_aContextNode != null);
			System.Diagnostics.Debug.Assert(this.m_aSepaDoc != null);
 			System.Diagnostics.Debug.Assert(
				this.m_aContextNode.Tag is SepaPaymentInformation ||
				this.m_aContextNode.Tag is SepaTransactionInformation);

			if (this.m_aContextNode.Tag is SepaPaymentInformation)
			{
				SepaPaymentInitiation aPaymentInitiation = (SepaPaymentInitiation)this.m_aContextNode.Parent.Tag;
				aPaymentInitiation.PaymentInformations.Remove((SepaPaymentInformation)this.m_aContextNode.Tag);
			}
			else
			{
				TreeNode aTreeNodePaymentInformation = this.m_aContextNode.Parent;
				SepaPaymentInformation aPaymentInformation = (SepaPaymentInformation)aTreeNodePaymentInformation.Tag;
				aPaymentInformation.TransactionInformations.Remove((SepaTransactionInformation)this.m_aContextNode.Tag);
			}
			this.m_aContextNode.Remove();
			// Cleared so that a later menu click cannot act on a node that has already been
			// detached.
			this.m_aContextNode = null;
		}

		/// <summary>
		/// Changes only the model. The caller must add the tree node, as NewContextMenuItem_Click
		/// does, or rebuild the tree, as NewPaymentInitiation does through the Document setter.
		/// </summary>
		private SepaPaymentInformation _AddNewPaymentInformation(SepaPaymentInitiation aPaymentInitiation)
		{
			System.Diagnostics.Debug.Assert(aPaymentInitiation != null);
			SepaPaymentInformation aPaymentInformation = aPaymentInitiation.NewPaymentInformation();
			aPaymentInitiation.PaymentInformations.Add(aPaymentInformation);
			return aPaymentInformation;
		}

		/// <summary>
		/// Like _AddNewPaymentInformation, this creates the transaction through its parent's
		/// factory, appends it, and leaves the tree untouched.
		/// </summary>
		private SepaTransactionInformation _AddNewTransactionInformation(SepaPaymentInformation aPaymentInformation)
		{
			System.Diagnostics.Debug.Assert(aPaymentInformation != null);
			SepaTransactionInformation aTransactionInformation = aPaymentInformation.NewTransactionInformation();
			aPaymentInformation.TransactionInformations.Add(aTransactionInformation);
			return aTransactionInformation;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SepaPadForm));
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newCreditTransferPaymentInitiationV2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newCreditTransferPaymentInitiationV3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newDirectDebitPaymentInitiationV1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newDirectDebitPaymentInitiationV2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_aTreeView = new System.Windows.Forms.TreeView();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.m_aContentPanel = new System.Windows.Forms.Panel();
			this.m_aSplitContainer = new System.Windows.Forms.SplitContainer();
			this.mainMenu.SuspendLayout();
			this.m_aSplitContainer.Panel1.SuspendLayout();
			this.m_aSplitContainer.Panel2.SuspendLayout();
			this.m_aSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(950, 24);
			this.mainMenu.TabIndex = 0;
			this.mainMenu.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCreditTransferPaymentInitiationV2ToolStripMenuItem,
            this.newCreditTransferPaymentInitiationV3ToolStripMenuItem,
            this.newDirectDebitPaymentInitiationV1ToolStripMenuItem,
            this.newDirectDebitPaymentInitiationV2ToolStripMenuItem});
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.newToolStripMenuItem.Text = "New";
			// 
			// newCreditTransferPaymentInitiationV2ToolStripMenuItem
			// 
			this.newCreditTransferPaymentInitiationV2ToolStripMenuItem.Name = "newCreditTransferPaymentInitiationV2ToolStripMenuItem";
			this.newCreditTransferPaymentInitiationV2ToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
			this.newCreditTransferPaymentInitiationV2ToolStripMenuItem.Text = "Credit Transfer Payment Initiation - Version 2";
			this.newCreditTransferPaymentInitiationV2ToolStripMenuItem.Click += new System.EventHandler(this.newCreditTransferPaymentInitiationV2ToolStripMenuItem_Click);
			// 
			// newCreditTransferPaymentInitiationV3ToolStripMenuItem
			// 
			this.newCreditTransferPaymentInitiationV3ToolStripMenuItem.Name = "newCreditTransferPaymentInitiationV3ToolStripMenuItem";
			this.newCreditTransferPaymentInitiationV3ToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
			this.newCreditTransferPaymentInitiationV3ToolStripMenuItem.Text = "Credit Transfer Payment Initiation - Version 3";
			this.newCreditTransferPaymentInitiationV3ToolStripMenuItem.Click += new System.EventHandler(this.newCreditTransferPaymentInitiationV3ToolStripMenuItem_Click);
			// 
			// newDirectDebitPaymentInitiationV1ToolStripMenuItem
			// 
			this.newDirectDebitPaymentInitiationV1ToolStripMenuItem.Name = "newDirectDebitPaymentInitiationV1ToolStripMenuItem";
			this.newDirectDebitPaymentInitiationV1ToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
			this.newDirectDebitPaymentInitiationV1ToolStripMenuItem.Text = "Direct Debit Payment Initiation - Version 1";
			this.newDirectDebitPaymentInitiationV1ToolStripMenuItem.Click += new System.EventHandler(this.newDirectDebitPaymentInitiationV1ToolStripMenuItem_Click);
			// 
			// newDirectDebitPaymentInitiationV2ToolStripMenuItem
			// 
			this.newDirectDebitPaymentInitiationV2ToolStripMenuItem.Name = "newDirectDebitPaymentInitiationV2ToolStripMenuItem";
			this.newDirectDebitPaymentInitiationV2ToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
			this.newDirectDebitPaymentInitiationV2ToolStripMenuItem.Text = "Direct Debit Payment Initiation - Version 2";
			this.newDirectDebitPaymentInitiationV2ToolStripMenuItem.Click += new System.EventHandler(this.newDirectDebitPaymentInitiationV2ToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.openToolStripMenuItem.Text = "Open...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.saveToolStripMenuItem.Text = "Save...";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// m_aTreeView
			// 
			this.m_aTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_aTreeView.Location = new System.Drawing.Point(0, 0);
			this.m_aTreeView.Name = "m_aTreeView";
			this.m_aTreeView.Size = new System.Drawing.Size(492, 722);
			this.m_aTreeView.TabIndex = 1;
			this.m_aTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.m_aTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			this.m_aTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "xml";
			this.openFileDialog.Filter = "XML files|*.xml|All file|*.*";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "XML files|*.xml|All file|*.*";
			// 
			// m_aContentPanel
			// 
			this.m_aContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_aContentPanel.Location = new System.Drawing.Point(0, 0);
			this.m_aContentPanel.Name = "m_aContentPanel";
			this.m_aContentPanel.Size = new System.Drawing.Size(454, 722);
			this.m_aContentPanel.TabIndex = 2;
			// 
			// m_aSplitContainer
			// 
			this.m_aSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_aSplitContainer.Location = new System.Drawing.Point(0, 24);
			this.m_aSplitContainer.Name = "m_aSplitContainer";
			// 
			// m_aSplitContainer.Panel1
			// 
			this.m_aSplitContainer.Panel1.Controls.Add(this.m_aTreeView);
			// 
			// m_aSplitContainer.Panel2
			// 
			this.m_aSplitContainer.Panel2.Controls.Add(this.m_aContentPanel);
			this.m_aSplitContainer.Size = new System.Drawing.Size(950, 722);
			this.m_aSplitContainer.SplitterDistance = 492;
			this.m_aSplitContainer.TabIndex = 3;
			// 
			// SepaPadForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(950, 746);
			this.Controls.Add(this.m_aSplitContainer);
			this.Controls.Add(this.mainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenu;
			this.Name = "SepaPadForm";
			this.Text = "Galvira SepaPad";
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.m_aSplitContainer.Panel1.ResumeLayout(false);
			this.m_aSplitContainer.Panel2.ResumeLayout(false);
			this.m_aSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// These four fields are created in the constructor, outside the designer code.
		/// m_aContextNode is shared by the mouse handlers and both context menu click handlers, and
		/// it holds the node under the most recent mouse press.
		/// </summary>
		private ContextMenuStrip		m_aContextMenu;
		private ToolStripMenuItem		m_aNewContextMenuItem;
		private ToolStripMenuItem		m_aDeleteContextMenuItem;
		private TreeNode				m_aContextNode;

		private MenuStrip mainMenu;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem newCreditTransferPaymentInitiationV2ToolStripMenuItem;
		private ToolStripMenuItem newDirectDebitPaymentInitiationV1ToolStripMenuItem;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private TreeView m_aTreeView;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private Panel m_aContentPanel;
		private SplitContainer m_aSplitContainer;
		private ToolStripMenuItem newCreditTransferPaymentInitiationV3ToolStripMenuItem;
		private ToolStripMenuItem newDirectDebitPaymentInitiationV2ToolStripMenuItem;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	}
}
