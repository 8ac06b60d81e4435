/*
 * Holds a key term with its description and a synonym list that starts empty and accepts
 * duplicates.
 */
using System.Collections.Generic;

public class Word {
    public string key;
    public List<string> synonyms;
    public string description;

		public Word (string k,string d) {
        this.key = k;
        this.description = d;
        this.synonyms = new List<string>();
		}

    public void addSynonym(string value) {
        this.synonyms.Add(value);
    }
}
