/*
 * Reads and edits an XML configuration file that holds a Database connection path, an InternalDB
 * value, an Archive path with a prefix, a Balance interval, and one element per serial port under
 * Com. The constructor loads the file and rejects any version other than "1.0". Setters change
 * only the in-memory root. save() first deactivates ports whose balance type is still
 * "[Seleziona]", then writes the file and reloads it. Most getters call setRoot and reload from
 * disk, which discards unsaved edits, so callers must call save() before using one of them. Parity
 * and flow control are stored as index strings and translated to display names by paired maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections;
using SharedModules;

namespace Jaltavo
{
    public class AppConfiguration
    {
        /// <summary>
        /// Each member's numeric value equals the number in its name, for example b7 = 7, so a cast
        /// to int gives the bit count directly.
        /// </summary>
        public enum Bit
        {
            b5 = 5,
            b6 = 6,
            b7 = 7,
            b8 = 8
        }

        public enum Speed
        {
            s2400 = 2400,
            s4800 = 4800,
            s9600 = 9600
        }

        public enum StopBit
        {
            sb1 = 1,
            sb2 = 2
        }
        /// <summary>
        /// The version check is an exact string comparison after trimming, so "1.00" or "1" is
        /// rejected.
        /// </summary>
        private const string CONFIG_VER_SUPP = "1.0";

        private XElement root;
        private string cfgFile;

        public AppConfiguration(string configFilename)
        {
            loadConfig(configFilename);
        }

        public void loadConfig(string cfgFile)
        {
            this.cfgFile = cfgFile;
            setRoot();
            // If the root has no version attribute, .Value throws a NullReferenceException instead
            // of the version exception.
            string configVer = root.Attribute("version").Value.Trim();
            if (!configVer.Equals(AppConfiguration.CONFIG_VER_SUPP))
            {
                throw new ConfigFileVersionException("ERRORE " + Messages.ERR_CONFIGURATION_VERSION_SUPPORTED + ": " + string.Format(Messages.ERR_CONFIGURATION_VERSION_SUPPORTED_MSG, cfgFile, configVer, CONFIG_VER_SUPP));
            }
        }

        public void setActive(string com, string active)
        {
            // com is the full element name under Com, for example setActive("COM3", "True").
            // getCOM, in contrast, takes only the number and adds "COM" itself.
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("active").SetValue(active);
        }

        public void setUnsupported(string com, string unsupported)
        {
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("unsupported").SetValue(unsupported);
        }

        public bool isSupported(string com)
        {
            XElement ccom = root.Element("Com");
            // True when the stored unsupported attribute is "false".
            return ccom.Element(com).Attribute("unsupported").Value.ToLower().Equals("false");
        }

        public void setSpeed(string com, string speed)
        {
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("speed").SetValue(speed);
        }

        public void setStopBit(string com, string stopBit)
        {
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("stopBit").SetValue(stopBit);
        }

        public void setBit(string com, string bit)
        {
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("bit").SetValue(bit);
        }

        public void setBalanceType(string com, string bt)
        {
            XElement ccom = root.Element("Com");
            ccom.Element(com).Attribute("balanceType").SetValue(bt);
        }

        public void setParityCheck(string com, string parity)
        {
            XElement ccom = root.Element("Com");
            // The display name is turned into its stored index, for example "Pari" becomes "2". A
            // name that is not recognised stores "".
            string str = getParityIndex(parity);
            ccom.Element(com).Attribute("parityCheck").SetValue(str);
        }

        public void setFlowControl(string com, string fc)
        {
            XElement ccom = root.Element("Com");
            string str = getFlowControlIndex(fc);
            ccom.Element(com).Attribute("flowControl").SetValue(str);
        }

        public void setArchivePath(string text)
        {
            root.Element("Archive").SetValue(text);
        }

        public void setArchivePrefix(string text)
        {
            root.Element("Archive").Attribute("prefix").SetValue(text);
        }

        public void setDatabase(string text)
        {
            root.Element("Database").SetValue(text);
        }

        public void setBalanceInterval(string text)
        {
            root.Element("Balance").Attribute("interval").SetValue(text);
        }

        /// <summary>
        /// Returns true as soon as a port other than the one named comExcl (for example "COM2") has
        /// the given balance type and active set to "true" in any case. comExcl is compared with
        /// the element name.
        /// </summary>
        public bool isTypeUsed(string balance, string comExcl)
        {
            bool used = false;
            IEnumerable<XElement> cfgbal = root.Descendants("Com");
            foreach (XElement el in cfgbal.DescendantNodes())
            {
                if (!el.Name.ToString().Equals(comExcl))
                    if (el.Attribute("balanceType").Value.Equals(balance) && el.Attribute("active").Value.ToLower().Equals("true"))
                    {
                        used = true;
                        break;
                    }
            }
            return used;
        }

        public ComPort getCOM(string com, bool getParityAndFlowName)
        {
            // SingleOrDefault throws if the file has more than one Com element. If COM<com> is
            // absent, ccom is null and the attribute reads below fail.
            XElement ccom = (from c in root.Descendants("Com")
                             select c.Element("COM" + com)).SingleOrDefault();

            ComPort cp = new ComPort();
            cp.Active = ccom.Attribute("active").Value;
            cp.Unsupported = ccom.Attribute("unsupported").Value;
            cp.BalanceType = ccom.Attribute("balanceType").Value;
            cp.Speed = ccom.Attribute("speed").Value;
            cp.StopBit = ccom.Attribute("stopBit").Value;
            cp.Bit = ccom.Attribute("bit").Value;
            cp.FlowControl = ccom.Attribute("flowControl").Value;
            cp.Parity = ccom.Attribute("parityCheck").Value;

            // When this is true, the stored indexes are replaced by display names, for example
            // flow control "2" becomes "RTS/CTS" and parity "1" becomes "Dispari".
            if (getParityAndFlowName)
            {
                cp.FlowControl = getFlowControlName(cp.FlowControl);
                cp.Parity = getParityName(cp.Parity);
            }

            return cp;
        }

        public string getBalanceInterval()
        {
            // The file is reloaded from disk, so the value reflects the last save and not any
            // pending in-memory edit.
            setRoot();
            return root.Element("Balance").Attribute("interval").Value;
        }

        public string getDbConn()
        {
            setRoot();
            return root.Element("Database").Value;
        }

        public string getArchivePath()
        {
            setRoot();
            // A chosen archive path comes back ending with a directory separator; none stays empty.
            string path = root.Element("Archive").Value;
            return path.Equals("") ? path : CSharedGlobal.endWithCharPath(path);
        }

        public string getArchivePrefix()
        {
            setRoot();
            return root.Element("Archive").Attribute("prefix").Value;
        }

        public void setRoot()
        {
            XDocument xdoc = null;
            try
            {
                xdoc = XDocument.Load(cfgFile);
            }
            catch (Exception)
            {
                // Every load failure becomes this exception. The original message is dropped, and
                // an empty string fills the second format slot.
                throw new ConfigFileOpeningException("ERRORE " + Messages.ERR_CONFIGURATION_FILE_OPENING + ": " + string.Format(Messages.ERR_CONFIGURATION_FILE_OPENING_MSG, cfgFile, ""));
            }
            root = xdoc.Root;
        }

        public string getInternalDB()
        {
            setRoot();
            return root.Element("InternalDB").Value;
        }

        public void setInternalDB(string text)
        {
            root.Element("InternalDB").SetValue(text);
        }

        public void save()
        {
            // Active ports left on "[Seleziona]" are switched off before writing, so the saved
            // file never stores them as active.
            checkActive();
            root.Save(cfgFile);
            // If the reload below throws, root is left null.
            root = null;
            setRoot();
        }

        private void checkActive()
        {
            IEnumerable<XElement> cfgbal = root.Descendants("Com");
            foreach (XElement el in cfgbal.DescendantNodes())
            {
                // The value is written as "False" with a capital letter. The readers compare in
                // lower case, so they still match it.
                if (el.Attribute("balanceType").Value.Equals("[Seleziona]") && el.Attribute("active").Value.ToLower().Equals("true"))
                {
                    el.Attribute("active").Value = "False";
                }
            }
        }       

        /// <summary>
        /// Maps a display name to its stored index: "Nessuno" is 0, "XON / XOFF" is 1, "RTS/CTS" is
        /// 2 and the combined option is 3. Any other text gives "". getFlowControlName is the exact
        /// reverse.
        /// </summary>
        public string getFlowControlIndex(string selectedItem)
        {
            string str = "";
            switch (selectedItem)
            {
                case "Nessuno":
                    str = "0";
                    break;
                case "RTS/CTS":
                    str = "2";
                    break;
                case "RTS/CTS - XON / XOFF":
                    str = "3";
                    break;
                case "XON / XOFF":
                    str = "1";
                    break;
            }
            return str;
        }

        /// <summary>
        /// The indexes 0 to 4 follow the order Nessuno, Dispari, Pari, Mark, Spazio. Unknown text
        /// gives "", and getParityName reverses this mapping.
        /// </summary>
        public string getParityIndex(string selectedItem)
        {
            string str = "";
            switch (selectedItem)
            {
                case "Nessuno":
                    str = "0";
                    break;
                case "Dispari":
                    str = "1";
                    break;
                case "Pari":
                    str = "2";
                    break;
                case "Mark":
                    str = "3";
                    break;
                case "Spazio":
                    str = "4";
                    break;
            }
            return str;
        }

        /// <summary>
        /// An index outside 0 to 3, or an empty string, gives "". So a stored "" round-trips
        /// through both maps as "".
        /// </summary>
        public string getFlowControlName(string index)
        {
            string str = "";
            switch (index)
            {
                case "0":
                    str = "Nessuno";
                    break;
                case "2":
                    str = "RTS/CTS";
                    break;
                case "3":
                    str = "RTS/CTS - XON / XOFF";
                    break;
                case "1":
                    str = "XON / XOFF";
                    break;
            }
            return str;
        }

        public string getParityName(string index)
        {
            string str = "";
            switch (index)
            {
                case "0":
                    str = "Nessuno";
                    break;
                case "1":
                    str = "Dispari";
                    break;
                case "2":
                    str = "Pari";
                    break;
                case "3":
                    str = "Mark";
                    break;
                case "4":
                    str = "Spazio";
                    break;
            }
            return str;
        }
    }
}
