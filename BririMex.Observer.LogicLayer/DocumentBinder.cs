using System;
using System.Collections;
using System.Runtime.Serialization;

namespace BririMex.Observer.LogicLayer
{
	/// <summary>
	/// Lets a document file name only the types that a document is made of: this library's own
	/// and the Hashtable and ArrayList that hold them. Any other type stops the load before an
	/// object of it is built.
	/// </summary>
	public class DocumentBinder:SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if(typeName==typeof(Hashtable).FullName)
			{
				return typeof(Hashtable);
			}
			if(typeName==typeof(ArrayList).FullName)
			{
				return typeof(ArrayList);
			}
			Type type = typeof(Document).Assembly.GetType(typeName);
			if(type==null)
			{
				throw new SerializationException("A document holds no " + typeName + ".");
			}
			return type;
		}
	}
}
