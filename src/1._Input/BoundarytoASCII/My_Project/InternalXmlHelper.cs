/*
 * Supports LINQ to XML value and attribute access on the first element of a sequence, attribute
 * creation, and stripping of namespace declarations. CreateNamespaceAttribute tags each
 * declaration with its XNamespace as an annotation, and RemoveNamespaceAttributes acts only on
 * declarations carrying that tag. Removal checks each declaration against parallel arrays of
 * in-scope prefixes and namespaces and against a shared list of declarations already lifted from
 * earlier elements, so one list must be reused across a tree. The private closure class holds
 * those three values for per-element use.
 */
namespace ConsoleApplication1.My {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Linq;
    using System.Diagnostics;

    [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class InternalXmlHelper {

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private InternalXmlHelper() {
        }

        /// <summary>
        /// Only the first element is read; an empty sequence yields null rather than throwing.
        /// </summary>
        public static String get_Value(IEnumerable<XElement> source) {
            foreach (XElement currentXElement in source) {
                return currentXElement.Value;
            }
            return null;
        }

        /// <summary>
        /// Writes only the first element and does nothing for an empty sequence.
        /// </summary>
        public static void set_Value(IEnumerable<XElement> source, String value) {
            foreach (XElement currentXElement in source) {
                currentXElement.Value = value;
                break;
            }
        }


        /// <summary>
        /// The explicit string conversion yields null when the first element lacks the attribute,
        /// and an empty sequence also yields null.
        /// </summary>
        public static String get_AttributeValue(IEnumerable<XElement> source, System.Xml.Linq.XName name) {
            foreach (XElement currentXElement in source) {
                return ((String)(currentXElement.Attribute(name)));
            }
            return null;
        }

        /// <summary>
        /// SetAttributeValue with a null value removes the attribute, so passing null deletes it
        /// from the first element.
        /// </summary>
        public static void set_AttributeValue(IEnumerable<XElement> source, System.Xml.Linq.XName name, String value) {
            foreach (XElement currentXElement in source) {
                currentXElement.SetAttributeValue(name, value);
                break;
            }
        }

        public static String get_AttributeValue(XElement source, System.Xml.Linq.XName name) {
            return ((String)(source.Attribute(name)));
        }

        public static void set_AttributeValue(XElement source, System.Xml.Linq.XName name, String value) {
            source.SetAttributeValue(name, value);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static XAttribute CreateAttribute(System.Xml.Linq.XName name, Object value) {
            // Element content that is null is ignored when added, so a null value produces no
            // attribute at all.
            if (ReferenceEquals(value, null)) return null;

            return new XAttribute(name, value);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static XAttribute CreateNamespaceAttribute(System.Xml.Linq.XName name, System.Xml.Linq.XNamespace ns) {
            XAttribute xAttr = new XAttribute(name, ns.NamespaceName);

            // RemoveNamespaceAttributes reads this annotation to recognise declarations built here
            // and compare them by namespace.
            xAttr.AddAnnotation(ns);
            return xAttr;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static object RemoveNamespaceAttributes(String[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes, Object obj) {
            // Elements go to the XElement overload and other enumerables to the sequence overload;
            // null and any other object come back unchanged.
            if (!ReferenceEquals(obj, null)) {
                XElement ele = obj as XElement;
                if (!ReferenceEquals(ele, null)) return RemoveNamespaceAttributes(inScopePrefixes, inScopeNs, attributes, ele);

                IEnumerable collection = obj as IEnumerable;
                if (!ReferenceEquals(collection, null)) return RemoveNamespaceAttributes(inScopePrefixes, inScopeNs, attributes, collection);
            }

            return obj;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static XElement RemoveNamespaceAttributes(String[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes, XElement e) {
            if (!ReferenceEquals(e, null)) {
                // The attributes are walked by hand so they can be removed during the walk; next
                // is saved first because a detached attribute no longer links to its siblings.
                XAttribute current = e.FirstAttribute;

                while (!ReferenceEquals(current, null)) {
                    XAttribute next = current.NextAttribute;

                    // Declarations without the annotation leave ns null, so the block below is
                    // skipped and they stay on the element.
                    if (current.IsNamespaceDeclaration) {
                        XNamespace ns = current.Annotation<XNamespace>();
                        String currentName = current.Name.LocalName;

                        // The break at the end means this body runs at most once, acting as a
                        // guarded block.
                        while (!ReferenceEquals(ns, null)) {
                            if (!ReferenceEquals(inScopePrefixes, null) && !ReferenceEquals(inScopeNs, null)) {
                                // The arrays are parallel, so inScopeNs must be at least as long
                                // as inScopePrefixes. With prefixes [p] and namespaces [X],
                                // xmlns:p bound to X is removed, xmlns:p bound to Y stays, and in
                                // both cases it is not lifted.
                                for (Int32 scopeCounter = 0; scopeCounter <= inScopePrefixes.Length - 1; scopeCounter++) {
                                    String currentPrefix = inScopePrefixes[scopeCounter];
                                    XNamespace currentNamespace = inScopeNs[scopeCounter];

                                    if (currentName.Equals(currentPrefix)) {
                                        if (ns == currentNamespace) current.Remove();
                                        current = null;

                                        break;
                                    }
                                }
                            }

                            if (!ReferenceEquals(current, null)) {
                                // always look for ns declaration elsewhere in the tree

                                if (!ReferenceEquals(attributes, null)) {
                                    for (Int32 attrCounter = 0; attrCounter <= attributes.Count - 1; attrCounter++) {
                                        XAttribute attr = attributes[attrCounter];
                                        String attrName = attr.Name.LocalName;
                                        // Only list entries that carry a namespace annotation take
                                        // part in the comparison.
                                        XNamespace attrNamespace = attr.Annotation<XNamespace>();

                                        if (!ReferenceEquals(attrNamespace, null)) {
                                            if (currentName.Equals(attrName)) {
                                                if (ns == attrNamespace) current.Remove();
                                                current = null;

                                                break;
                                            }
                                        }
                                    }
                                }

                                // A declaration that matched nothing is taken off the element and
                                // appended to the shared list, so later elements declaring the
                                // same prefix and namespace drop their copy.
                                if (!ReferenceEquals(current, null)) {
                                    current.Remove();
                                    attributes.Add(current);
                                }

                            }

                            break;
                        }
                    }

                    current = next;
                }
            }

            return e;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private sealed class RemoveNamespaceAttributesClosure {
            private readonly String[] m_inScopePrefixes;
            private readonly XNamespace[] m_inScopeNs;
            private readonly List<XAttribute> m_attributes;

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
            internal RemoveNamespaceAttributesClosure(String[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes) {
                m_inScopePrefixes = inScopePrefixes;
                m_inScopeNs = inScopeNs;
                m_attributes = attributes;
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
            internal XElement ProcessXElement(XElement elem) {
                return InternalXmlHelper.RemoveNamespaceAttributes(m_inScopePrefixes, m_inScopeNs, m_attributes, elem);
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
            internal object ProcessObject(object obj) {
                XElement elem = obj as XElement;
                if (!ReferenceEquals(elem, null)) return InternalXmlHelper.RemoveNamespaceAttributes(m_inScopePrefixes, m_inScopeNs, m_attributes, elem);

                return obj;
            }
        }
    }
}
