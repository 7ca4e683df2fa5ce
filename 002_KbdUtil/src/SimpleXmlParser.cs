/*
 * Loads an XML file once into a read-only XPath document and answers one kind of lookup. Among the
 * nodes an XPath expression selects, it finds the first whose first attribute equals a language
 * code, then returns the text of a named child element. The constructor swallows any load error
 * and leaves the navigator null. Every later lookup then throws internally and falls back in the
 * catch.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace KbdUtil
{
    class SimpleXmlParser
    {
        private XPathNavigator _xPathNav;
        public SimpleXmlParser(string xmlFile)
        {
            XPathDocument xPathDoc;
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are skipped and no resolver is set, so no external entity or schema is
                // fetched while the file is read.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(xmlFile, readerSettings))
                {
                    xPathDoc = new XPathDocument(reader);
                }
                _xPathNav = xPathDoc.CreateNavigator();
            }
            catch (System.Exception)
            {
                xPathDoc = null;
                _xPathNav = null;
            }
        }

        /// <summary>
        /// Returns the first non-empty match. If a matching node lacks the named child, or that
        /// child is empty, the search goes on to the next selected node. The attribute comparison
        /// ignores case; element name comparisons do not.
        /// </summary>
        public string NavigateLangCountry( string selectExpr, string lang, string childNode )
        {
            string value = string.Empty;

            try
            {
                
                XPathExpression xpathExpr = _xPathNav.Compile(selectExpr);

                XPathNodeIterator langNodeIterator = _xPathNav.Select(xpathExpr);
                XPathNavigator langNavigator;
                while(langNodeIterator.MoveNext() && value == string.Empty)
                {
                    langNavigator = langNodeIterator.Current;
                    if ( langNavigator.MoveToFirstAttribute() )
                                      
                    {

                        if (string.Compare(langNavigator.Value, lang, true) == 0)
                        {
                            langNavigator.MoveToParent();//LANG
                            langNavigator.MoveToFirstChild();
                            if( langNavigator.Name != childNode)
                            {
                                
                                while( langNavigator.MoveToNext() )
                                {
                                    if (langNavigator.Name == childNode )
                                    {
                                        value = langNavigator.Value;
                                        langNavigator.MoveToParent();
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                value = langNavigator.Value;
                                langNavigator.MoveToParent();
                                break;
                            }
                                               }
                     }
                 }

            }

            catch (System.Exception)
            {
                    // On failure, a LangCountry lookup returns "EN_US" and any other lookup
                    // returns an empty string, which callers treat as not found.
                    if (childNode == "LangCountry")
                    {
                        value = "EN_US";
                    }
                    else
                    {
                        value = string.Empty;
                    }
            }


            return value;
        }



    }
}
