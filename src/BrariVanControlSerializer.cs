using System;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Serializer to serialize a BrariVanPanel.
    /// </summary>
    internal class BrariVanControlSerializer : CodeDomSerializer
    {
        /// <summary>
        /// This method is called when it is time to deserialize an object.
        /// </summary>
        /// <param name="manager">Serialization manager which can be used to obtain any auxiliary serialization objects that may be necessary.</param>
        /// <param name="codeDomObject">Code DOM object which contains the serialized data for the specified object.</param>
        public override object Deserialize(IDesignerSerializationManager manager, object codeDomObject)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            CodeDomSerializer baseClassSerializer =
                (CodeDomSerializer)manager.GetSerializer(typeof(BrariVanPanel).BaseType, typeof(CodeDomSerializer));

            return baseClassSerializer.Deserialize(manager, codeDomObject);
        }

        /// <summary>
        /// This method is called when it is time to serialize an object.
        /// </summary>
        /// <param name="manager">Serialization manager which can be used to obtain any auxiliary serialization objects that may be necessary.</param>
        /// <param name="value">Object to serialize.</param>
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            CodeDomSerializer baseClassSerializer =
                (CodeDomSerializer)manager.GetSerializer(typeof(BrariVanPanel).BaseType, typeof(CodeDomSerializer));

            object codeObject = baseClassSerializer.Serialize(manager, value);

            // This code uses ConsolidateMetadataIds in case the developer have assigned any different metadata id
            // for a specific BrariVanControl that hold a Control.
            if (codeObject is CodeStatementCollection)
            {
                CodeStatementCollection collection = (CodeStatementCollection)codeObject;
                collection.Insert(0,
                            new CodeCommentStatement("Make sure that for every Metadata.ComponentName, the Metadata.ThisComponent points to the component whose name is ComponentName."));

                CodeExpression expr = this.GetExpression(manager, value);
                if (expr != null)
                {
                    CodeMethodReferenceExpression methodRef = new CodeMethodReferenceExpression(expr, "ConsolidateMetadataIds"); // No loc
                    CodeMethodInvokeExpression methodRefInvoke = new CodeMethodInvokeExpression(methodRef);
                    collection.Add(methodRefInvoke);
                }
            }

            return codeObject;
        }
    }
}
