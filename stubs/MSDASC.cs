// Stands in for MSDASC, the data link dialog service: a dialog for typing a connection string.
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace MSDASC
{
	public interface DataLinks
	{
		object PromptNew();

		bool PromptEdit(ref object connection);
	}

	/// <summary>
	/// Shows the "Data Link Properties" dialog to type or edit an ADODB connection's string.
	/// </summary>
	public class DataLinksClass : DataLinks
	{
		/// <summary>
		/// A new ADODB.ConnectionClass holding the typed string, or null on Cancel.
		/// </summary>
		public object PromptNew()
		{
			string text = Prompt(string.Empty);
			if (text == null)
			{
				return null;
			}
			ADODB.ConnectionClass connection = new ADODB.ConnectionClass();
			connection.ConnectionString = text;
			return connection;
		}

		/// <summary>
		/// Edits the ADODB connection's string; true on OK, false (string unchanged) on Cancel.
		/// </summary>
		public bool PromptEdit(ref object connection)
		{
			ADODB._Connection adoConnection = (ADODB._Connection)connection;
			string text = Prompt(adoConnection.ConnectionString);
			if (text == null)
			{
				return false;
			}
			adoConnection.ConnectionString = text;
			return true;
		}

		/// <summary>
		/// The confirmed connection string, or null on Cancel.
		/// </summary>
		private static string Prompt(string text)
		{
			using (DataLinkForm form = new DataLinkForm(text))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					return form.ConnectionString;
				}
				return null;
			}
		}

		private class DataLinkForm : Form
		{
			private TextBox textBox;

			public DataLinkForm(string text)
			{
				Text = "Data Link Properties";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MaximizeBox = false;
				MinimizeBox = false;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.CenterParent;
				ClientSize = new Size(460, 152);

				Label label = new Label();
				label.Text = "Connection string (Provider=MSOLAP;Data Source=server file;Initial Catalog=catalog name):";
				label.SetBounds(12, 10, 436, 32);

				textBox = new TextBox();
				textBox.Multiline = true;
				textBox.Text = text;
				textBox.SetBounds(12, 44, 436, 60);

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(292, 116, 75, 24);

				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(373, 116, 75, 24);

				Controls.AddRange(new Control[] { label, textBox, ok, cancel });
				AcceptButton = ok;
				CancelButton = cancel;
			}

			public string ConnectionString
			{
				get
				{
					return textBox.Text;
				}
			}

			/// <summary>
			/// Keeps the dialog open on OK while the string is not a well-formed connection string.
			/// </summary>
			protected override void OnClosing(CancelEventArgs e)
			{
				if (DialogResult == DialogResult.OK)
				{
					try
					{
						new DbConnectionStringBuilder().ConnectionString = textBox.Text;
					}
					catch (ArgumentException ex)
					{
						MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
					}
				}
				base.OnClosing(e);
			}
		}
	}
}
