/*
 * Holds a catalogue of section records read from sections.json next to the executable and answers
 * lookups on it. The DefinedSections constructor calls Load, so Sections is filled before any
 * query. If the file is missing, Sections is an empty list. If reading or parsing fails, a message
 * box shows the error and Sections is also an empty list. Lookups filter Sections by Type plus
 * either Diameter or Dgw and return the first match. Add and Delete edit the in-memory list, and
 * Save writes it back as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace RaldaVel
{
    public class HDSection
    {
        public HDSection()
        {
        }
        public string Type { get; set; }
        public double Diameter { get; set; }
        public double Bt { get; set; }
        public double Dgw { get; set; }
        public double Dw { get; set; }
        public double L1 { get; set; }
        public double L2 { get; set; }
        public double L3 { get; set; }

        /// <summary>
        /// Computed on every read from L1, L2 and L3 rather than stored; e.g. L1 100, L2 50, L3 30
        /// gives 180.
        /// </summary>
        public double Hg
        {
            get { return L1 + L2 + L3; }
        }
        public double Ha { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
        public double D { get; set; }
        public double E { get; set; }
        public double F { get; set; }
        public double G { get; set; }
        public double H { get; set; }
        public double J { get; set; }
        public double K { get; set; }
    }
    public class DefinedSections
    {
        public DefinedSections()
        {
            Load(Application.StartupPath + @"\sections.json");
        }
        public List<HDSection> Sections { get; set; }
        /// <summary>
        /// Returns the first section of the fixed type whose Dgw equals dw by exact double
        /// equality, or null when none matches.
        /// </summary>
        public HDSection GetSectionByDw(double dw)
        {
            string _type = "热水直埋";
            var list = Sections.Where(x => x.Type == _type && x.Dgw == dw).ToList();
            if (list.Count == 0)
                return null;
            return list[0];
        }
        /// <summary>
        /// Uses the same filter as GetSectionByDw, keyed on sec.dw, but when nothing matches it
        /// falls back to the section's own diameter instead of null, so the caller always gets a
        /// number.
        /// </summary>
        public double GetSectionDiameterByDw(Section sec)
        {
            string _type = "热水直埋";
            var list = Sections.Where(x => x.Type == _type && x.Dgw == sec.dw).ToList();
            if (list.Count == 0)
                return sec.diameter;
            return list[0].Diameter;
        }

        public void Load(string path)
        {
            string file = path;
            // An empty path falls back to the default file next to the executable.
            if (file == "")
                file = Application.StartupPath + @"\sections.json";
            try
            {
                // A missing file is not treated as an error; an empty list is used so later
                // queries still have a list to filter.
                if (File.Exists(file))
                {
                    string str = File.ReadAllText(file);
                    Sections = JsonConvert.DeserializeObject<List<HDSection>>(str);
                }
                else
                    Sections = new List<HDSection>();
            }
            catch (Exception e)
            {
                // The failure is reported to the user and the catalogue is left empty rather than
                // keeping an earlier list.
                MessageBox.Show(e.Message);
                Sections = new List<HDSection>();
            }
        }
        public void Save(string path)
        {
            string str = JsonConvert.SerializeObject(Sections);
            File.WriteAllText(path, str); 
        }

        public HDSection Get(string type, double diameter)
        {
            // Removes every occurrence of the literal from type before comparing it with the
            // stored Type.
            string _type = type.Replace("管道", "");
            var list = Sections.Where(x => x.Type == _type && x.Diameter == diameter).ToList();
            if (list.Count == 0)
                return null;
            return list[0];
        }
        public void Add(HDSection section)
        {
            // Acts as an upsert: every entry with the same Type and Diameter is removed before the
            // new one is appended, so that pair stays unique. ToList snapshots the matches, so
            // removing from Sections inside the loop doesn't alter the sequence being enumerated.
            var list = Sections.Where(x => x.Type == section.Type && x.Diameter == section.Diameter).ToList();
            foreach(HDSection sec in list)
            {
                Sections.Remove(sec);
            }
            Sections.Add(section);
        }
        public void Delete(string type, double diameter)
        {
            string _type = type.Replace("管道", "");
            // Uses the same type normalization as Get and removes all matching entries; ToList
            // keeps Sections from being changed while it is enumerated.
            var list = Sections.Where(x => x.Type == _type && x.Diameter == diameter).ToList();
            foreach (HDSection sec in list)
            {
                Sections.Remove(sec);
            }
        }

    }
}
