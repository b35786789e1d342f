/*
 * Pairs a node kind with a title, both given at construction and changeable later through
 * properties without any checks.
 */
using System;

namespace BririMex.Observer
{
	public class TreeNodeData
	{
		private NodeType nodeType;
		private string nodeTitle;

		public TreeNodeData(NodeType type, string title)
		{
			nodeType=type;
			nodeTitle=title;
		}
		public NodeType Type
		{
			set { nodeType=value; }
			get { return nodeType; }
		}
		public string Title
		{
			set { nodeTitle=value; }
			get { return nodeTitle; }
		}
	}
}
