/*
 * Holds the price per unit of six fixed fuel grades and a list of extra named grades in static
 * state shared by the whole program, and keeps them in GPC.xml under GPCPath. The static
 * constructor fills this state from the file on first use, and ToXML writes it back. GetPrice
 * looks a grade up by name, and AddPrice adds an extra grade in memory only, so it reaches the
 * file only when ToXML is called afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DalmeRio
{
    /// <summary>
    /// GPC Settings
    /// </summary>
    public class GPCSettings
    {
        /// <summary>
        /// GPC Folder
        /// </summary>
        public static string GPCPath = ".\\";
        /// <summary>
        /// Gas Price item list
        /// </summary>
        public static List<GasPrice> CustomGasPriceList = new List<GasPrice>();
        /// <summary>
        /// Regular Gas PRICE
        /// </summary>
        public static GasPrice RegularGasPrice = new GasPrice("REGULAR", 1);
        /// <summary>
        /// PLUS Gas PRICE
        /// </summary>
        public static GasPrice PlusGasPrice = new GasPrice("PLUS", 1);
        /// <summary>
        /// SUPREME Gas Price
        /// </summary>
        public static GasPrice SupremeGasPrice = new GasPrice("SUPREME", 1);
        /// <summary>
        /// Diesel Price
        /// </summary>
        public static GasPrice DieselPrice = new GasPrice("DIESEL", 1);
        /// <summary>
        /// Diesel#1 Price
        /// </summary>
        public static GasPrice Diesel1Price = new GasPrice("DIESEL #1", 1);
        /// <summary>
        /// Diesel#2 Price
        /// </summary>
        public static GasPrice Diesel2Price = new GasPrice("DIESEL #2", 1);

        /// <summary>
        /// The saved prices are loaded from GPC.xml when the settings are first used.
        /// </summary>
        static GPCSettings()
        {
            // If GPC.xml is missing, nothing changes. An error from reading the file escapes this
            // constructor and ends the type's initialization.
            FromXML();
        }
        
        /// <summary>
        /// Get gas price by name
        /// </summary>
        /// <param name="name">gas name</param>
        /// <returns>-1,when name = "" or not match sub option</returns>
        public static double GetPrice(string name)
        {
            // Names are compared here without regard to case, so "regular" finds REGULAR. The
            // fixed grades are checked first, so a custom item with the same name as a fixed one
            // is never returned.
            if (String.Compare(GPCSettings.RegularGasPrice.Name, name, true) == 0)
                return GPCSettings.RegularGasPrice.Price;
            else if (String.Compare( GPCSettings.PlusGasPrice.Name, name, true) == 0)
                return GPCSettings.PlusGasPrice.Price;
            else if ( String.Compare( GPCSettings.SupremeGasPrice.Name, name, true ) == 0 )
                return GPCSettings.SupremeGasPrice.Price;
            else if( String.Compare( GPCSettings.DieselPrice.Name, name, true ) == 0 )
                return GPCSettings.DieselPrice.Price;
            else if ( String.Compare( GPCSettings.Diesel1Price.Name, name, true ) == 0 )
                return GPCSettings.Diesel1Price.Price;
            else if ( String.Compare( GPCSettings.Diesel2Price.Name, name, true ) == 0 )
                return GPCSettings.Diesel2Price.Price;
            else
            {
                // The custom list is searched in insertion order, so among duplicate names the
                // earliest added wins. For example, after AddPrice("E85", 2.9), GetPrice("e85")
                // returns 2.9.
                foreach (GasPrice gp in GPCSettings.CustomGasPriceList)
                {
                    if (String.Compare(gp.Name, name, true) == 0)
                        return gp.Price;
                }
            }
            // A null, empty or unknown name matches nothing and ends here. Callers must treat -1
            // as "not found", not as a price.
            return -1;
        }
        /// <summary>
        /// Add Price item
        /// </summary>
        /// <param name="name">gas name</param>
        /// <param name="price">gas price</param>
        public static void AddPrice(string name, double price)
        {
            // Duplicates are not checked. A name equal to a fixed grade is stored, but GetPrice
            // never reaches it.
            CustomGasPriceList.Add(new GasPrice(name, price));
        }

        /// <summary>
        /// Save settings to default xml
        /// </summary>
        /// <returns></returns>
        public static bool ToXML()
        {
            // Any previous file is removed before the new document is built, so the saved file
            // holds only the current state.
            String path = System.IO.Path.Combine(GPCSettings.GPCPath, "GPC.xml");
            if (System.IO.File.Exists(path))
                File.Delete(path);
            //////////////////////////////////////////////////////////////////////
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            XmlElement root = xmlDoc.CreateElement("GPCSettings");
            xmlDoc.AppendChild(root);
            ///////////////////////////////////////////////////////////////////////
            XmlElement newItem = xmlDoc.CreateElement("GPCItem");


            // Items are written in a fixed order: the six fixed grades, then the custom list in
            // order. Price uses the current culture's number format, and FromXML parses it back
            // with that same culture.
            newItem.SetAttribute("Name", GPCSettings.RegularGasPrice.Name);
            newItem.SetAttribute("Price", GPCSettings.RegularGasPrice.Price.ToString());
            root.AppendChild(newItem);

            newItem = xmlDoc.CreateElement("GPCItem");
            newItem.SetAttribute("Name", GPCSettings.PlusGasPrice.Name);
            newItem.SetAttribute("Price", GPCSettings.PlusGasPrice.Price.ToString());
            root.AppendChild(newItem);

            newItem = xmlDoc.CreateElement("GPCItem");
            newItem.SetAttribute("Name", GPCSettings.SupremeGasPrice.Name);
            newItem.SetAttribute("Price", GPCSettings.SupremeGasPrice.Price.ToString());
            root.AppendChild(newItem);

            newItem = xmlDoc.CreateElement("GPCItem");
            newItem.SetAttribute("Name", GPCSettings.DieselPrice.Name);
            newItem.SetAttribute("Price", GPCSettings.DieselPrice.Price.ToString());
            root.AppendChild(newItem);

            newItem = xmlDoc.CreateElement("GPCItem");
            newItem.SetAttribute("Name", GPCSettings.Diesel1Price.Name);
            newItem.SetAttribute("Price", GPCSettings.Diesel1Price.Price.ToString());
            root.AppendChild(newItem);

            newItem = xmlDoc.CreateElement("GPCItem");
            newItem.SetAttribute("Name", GPCSettings.Diesel2Price.Name);
            newItem.SetAttribute("Price", GPCSettings.Diesel2Price.Price.ToString());
            root.AppendChild(newItem);
            for (int i = 0; i < GPCSettings.CustomGasPriceList.Count; i++)
            {
                newItem = xmlDoc.CreateElement("GPCItem");
                newItem.SetAttribute("Name", GPCSettings.CustomGasPriceList[i].Name);
                newItem.SetAttribute("Price", GPCSettings.CustomGasPriceList[i].Price.ToString());
                root.AppendChild(newItem);
            }
            // A failure here throws out of the method. The method has no path that returns false.
            xmlDoc.Save(path);
            return true;
        }
        
        /// <summary>
        /// Load settings from default xml
        /// </summary>
        /// <returns></returns>
        public static bool FromXML()
        {
            String path = System.IO.Path.Combine(GPCSettings.GPCPath, "GPC.xml");
            if (System.IO.File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                // Only direct children of the root are read, and an element must be named GPCItem
                // to be used.
                doc.Load(path);

                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                // The custom grades are replaced by the file's.
                CustomGasPriceList.Clear();
                foreach (XmlNode xn in nodeList)
                {
                    // Comments, text and elements with other names are skipped.
                    if ((xn.Name == "GPCItem") && (xn.NodeType == XmlNodeType.Element))
                    {
                        try
                        {
                            // A missing Name or Price attribute, or a price that fails to parse,
                            // throws here. The catch below silently skips that item and keeps the
                            // rest.
                            GasPrice gpc = new GasPrice();
                            gpc.Name = xn.Attributes["Name"].Value;
                            gpc.Price = double.Parse(xn.Attributes["Price"].Value);
                            // Names are matched case-sensitively here, unlike GetPrice. An item
                            // named "regular" is kept as a custom grade, while "REGULAR" replaces
                            // RegularGasPrice. The fixed fields receive new objects, so older
                            // references to the previous objects keep the old prices.
                            if (gpc.Name == "REGULAR")
                                GPCSettings.RegularGasPrice = gpc;
                            else if (gpc.Name == "PLUS")
                                GPCSettings.PlusGasPrice = gpc;
                            else if (gpc.Name == "SUPREME")
                                GPCSettings.SupremeGasPrice = gpc;
                            else if (gpc.Name == "DIESEL")
                                GPCSettings.DieselPrice = gpc;
                            else if (gpc.Name == "DIESEL #1")
                                GPCSettings.Diesel1Price = gpc;
                            else if (gpc.Name == "DIESEL #2")
                                GPCSettings.Diesel2Price = gpc;
                            else
                                GPCSettings.CustomGasPriceList.Add(gpc);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }
            // This returns true whether or not a file was found.
            return true;
        }

    }
}
