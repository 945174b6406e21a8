/*
 * Holds a local copy of an abstract as a sqlite-net row, with an error placeholder form and two
 * label helpers. One constructor copies the source fields, and another fills the text fields with
 * "Error" and puts the given text in Body. The helpers build display labels from Prefix,
 * CategoryName and Track.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;
using System;

namespace JALDANIA.Mobile.Core
{
    public class ClientAbstract : Abstract, IClientEntity
    {
        public ClientAbstract()
        {

        }

        /// <summary>
        /// Builds a placeholder from error text: the text goes to Body, the numeric ids become 0
        /// and the other strings become "Error". Title is assigned twice, and the later value
        /// "Error" wins.
        /// </summary>
        public ClientAbstract(string ex)
        {
            this.Title = "Error System Session";
            this.AbstractId = 0;
            this.Authors = "Error";
            this.Body = ex;
            this.Title = "Error";
            this.CategoryName = "Error";
            this.TypeId = 0;
            this.TypeName = "Error";
            this.Track = "Error";
            this.Institutions = "Error";
            this.Presenter = "Error";
            this.ProgramNumber = "Error";
            this.Prefix = "Error";
        }
        /// <summary>
        /// Copies twelve fields from the source. ID is not copied, so it keeps its default 0.
        /// </summary>
        public ClientAbstract(Abstract abstr)
        {
            this.AbstractId = abstr.AbstractId;
            this.Authors = abstr.Authors;
            this.Body = abstr.Body;
            this.Title = abstr.Title;
            this.CategoryName = abstr.CategoryName;
            this.TypeId = abstr.TypeId;
            this.TypeName = abstr.TypeName;
            this.Track = abstr.Track;
            this.Institutions = abstr.Institutions;
            this.Presenter = abstr.Presenter;
            this.ProgramNumber = abstr.ProgramNumber;
            this.Prefix = abstr.Prefix;
        }

        /// <summary>
        /// Joins the two values with " - ": Prefix "P1" and CategoryName "Oral" give "P1 - Oral". A
        /// null part becomes empty, giving " - Oral".
        /// </summary>
        public string getFullCategoryName()
        {
            return this.Prefix + " - " + this.CategoryName;
        }

        public string GetFullTrackName()
        {
            // Matching is exact and case-sensitive, so "a" or "A " fall through to "Undefined". A
            // null Track throws NullReferenceException here.
            if(this.Track.Equals("A"))
            {
                return "Track A: Basic and Translational Research ";
            }
            else if(this.Track.Equals("B"))
            {
                return "Track B: Clinical Research ";
            }
            else if(this.Track.Equals("C"))
            {
                return "Track C: Epidemiology and Prevention Research ";
            }
            else if(this.Track.Equals("D"))
            {
                return "Track D: Social and Political Research, Law, Policy and Human Rights ";
            }
            else if(this.Track.Equals("E"))
            {
                return "Track E: Implementation Research, Economics, Systems and Synergies with other Health and Development Sectors";
            }
            return "Undefined";
        }
        /// <summary>
        /// Local row key for the SQLite table, kept separate from AbstractId.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
