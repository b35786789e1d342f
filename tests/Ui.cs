using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using BririMex.Observer;
using BririMex.Observer.LogicLayer;
using Xunit;

namespace BririMex.Tests
{
	/// <summary>An answer to a dialog that opens while a test runs.</summary>
	internal delegate void Answer(Form dialog);

	/// <summary>
	/// Reaches the forms' own members, and answers the dialogs they open, as a user would.
	/// </summary>
	internal class Ui
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static object Call(object target, string name, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, All);
				if (method != null)
				{
					return method.Invoke(target, args);
				}
			}
			throw new MissingMethodException(name);
		}

		internal static object Get(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, All);
				if (field != null)
				{
					return field.GetValue(target);
				}
			}
			throw new MissingFieldException(name);
		}

		internal static void Set(object target, string name, object value)
		{
			target.GetType().GetField(name, All).SetValue(target, value);
		}

		/// <summary>A shown main window holding the document, its tree filled.</summary>
		internal static MainWindow Open(Document document)
		{
			MainWindow window = new MainWindow();
			window.Show();
			Set(window, "document", document);
			Call(window, "PopulateTree");
			return window;
		}

		/// <summary>The tree node under the root found by its path of texts, or null.</summary>
		internal static TreeNode Node(MainWindow window, params string[] path)
		{
			TreeNode node = ((TreeView)Get(window, "Projecttree")).Nodes[0];
			foreach (string text in path)
			{
				TreeNode found = null;
				foreach (TreeNode child in node.Nodes)
				{
					if (child.Text == text)
					{
						found = child;
					}
				}
				if (found == null)
				{
					return null;
				}
				node = found;
			}
			return node;
		}

		/// <summary>Selects the node found by its path, as a click on it does.</summary>
		internal static void Select(MainWindow window, params string[] path)
		{
			TreeNode node = Node(window, path);
			node.TreeView.SelectedNode = node;
			Assert.Same(node, Get(window, "MenuNode"));
		}

		/// <summary>
		/// Runs action and answers each dialog it opens (progress dialogs aside), in turn, with
		/// the next answer; every answer must be used.
		/// </summary>
		internal static void Answering(MethodInvoker action, params Answer[] answers)
		{
			Queue queue = new Queue(answers);
			ArrayList seen = new ArrayList();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form[] forms = new Form[Application.OpenForms.Count];
				((ICollection)Application.OpenForms).CopyTo(forms, 0);
				foreach (Form form in forms)
				{
					if (form.Modal && form.Visible && !seen.Contains(form) && !(form is BririMex.UI.Controls.Progress) && queue.Count > 0)
					{
						seen.Add(form);
						((Answer)queue.Dequeue())(form);
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			Assert.Equal(0, queue.Count);
		}

		/// <summary>Answers a message box with the given button, after checking its text.</summary>
		internal static Answer Message(string expected, DialogResult button)
		{
			return delegate(Form dialog)
			{
				Assert.Contains(expected, (string)Get(dialog, "msgbox_text"));
				dialog.DialogResult = button;
			};
		}

		/// <summary>Types a path in a file dialog's file name box and presses its Save or Open button.</summary>
		internal static Answer FileName(string path)
		{
			return delegate(Form dialog)
			{
				foreach (Control control in dialog.Controls)
				{
					if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
					{
						control.Text = path;
					}
				}
				dialog.AcceptButton.PerformClick();
			};
		}

		/// <summary>Types text in a dialog's text box and presses OK.</summary>
		internal static Answer Type(string text)
		{
			return delegate(Form dialog)
			{
				foreach (Control control in dialog.Controls)
				{
					if (control is TextBox)
					{
						control.Text = text;
					}
				}
				dialog.DialogResult = DialogResult.OK;
			};
		}
	}
}
