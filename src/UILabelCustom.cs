/*
 * Turns an NGUI label into one whose glossary terms become clickable links. Awake takes over the
 * settings of a separate UILabel on the same object and removes it. On the first Update,
 * replacement fills the term list through init_glossario and rewrites text so that each term and
 * synonym is wrapped in url markup carrying its definition. A click reads the url under the last
 * UICamera hit and shows it with UITooltip; the required BoxCollider, resized with the text,
 * receives that click.
 */
using UnityEngine;
using System.Text.RegularExpressions;

using System.Collections.Generic;



/// <summary>
/// ExecuteInEditMode makes Awake, Start and Update also run in the editor, so the label takeover
/// and the glossary rewrite can happen there too.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class UILabelCustom : UILabel
{

   
    /// <summary>
    /// Both flags are set together in the first Update, so replacement runs once per component
    /// instance.
    /// </summary>
    bool hasFirstUpdate = false;
    bool replacementWordGlossario = false;


    
    

    /// <summary>
    /// Filled by init_glossario, which builds a new list on each call; it stays null until
    /// replacement first runs.
    /// </summary>
    List<Word> list_words;

    public string tmp;

    /// <summary>
    /// The UILabel found in Awake; it can be this component itself, since UILabelCustom derives
    /// from UILabel.
    /// </summary>
    UILabel label;


    public void Awake()
    {

        label = GetComponent<UILabel>();
        // GetComponent<UILabel> also matches this subclass, so the full-name check limits the copy
        // and the removal to a different, plain label. Example: a plain label showing "Necropoli"
        // hands over its text, font, size, anchors, color and depth before it is destroyed.
        if (label != null && label.GetType().FullName != "UILabelCustom")
        {

            text = label.text;
            fontStyle = label.fontStyle;
            font = label.font;
            trueTypeFont = label.trueTypeFont;
            fontSize = label.fontSize;
            overflowMethod = label.overflowMethod;
            leftAnchor = label.leftAnchor;
            rightAnchor = label.rightAnchor;
            topAnchor = label.topAnchor;
            bottomAnchor = label.bottomAnchor;
            color = label.color;
            depth = label.depth;
            spacingY = label.spacingY;
            spacingX = label.spacingX;
            alignment = label.alignment;

            // DestroyImmediate, unlike Destroy, also works in edit mode, which ExecuteInEditMode
            // makes reachable.
            DestroyImmediate(label);

        }
    }


    // Use this for initialization
    public void Start()
    {
        base.Start();
        // The collider is sized to the text, so a click anywhere over the label reaches OnClick.
        autoResizeBoxCollider = true;

    }


    /// <summary>
    /// For each glossary entry, the key and then each of its synonyms is replaced, ignoring case,
    /// with markup built from the key's description. The matched text ($2) is kept as written, so
    /// the original casing stays.
    /// </summary>
    void replacement()
    {

        init_glossario();


        foreach (Word w in list_words)
        {

            // The lookbehind skips a term that directly follows "[url=", or that follows "]" with
            // a "[url=" somewhere before it, so words already linked are not wrapped again. Only a
            // word boundary after the term is required, none before it. Example: once
            // "Stratigrafia archeologica" is linked, the synonym "Stratigrafia" after "[url=" and
            // after the closing "]" is left alone.
            string patternKey = "(?<!\\[url=(.|\\n|\\r)*\\]|\\[url=)(" + w.key + ")\\b";

            // Example: with key "Necropoli" and text "la necropoli", the match becomes
            // [u][e51111][url=necropoli:\nCimitero.]necropoli[/url][-][/u]. The url then holds the
            // term, a line break and the definition, which OnClick later shows.
            string replace = "[u][e51111][url=$2:\n" + w.description + "]$2[/url][-][/u]";

            text = Regex.Replace(text, patternKey, replace, RegexOptions.IgnoreCase);

            // Synonyms reuse replace, so each synonym link carries the key's description, while
            // the synonym's own matched text fills $2.
            foreach (string s in w.synonyms)
            {
                patternKey = "(?<!\\[url=(.|\\n|\\r)*\\]|\\[url=)(" + s + ")\\b";
                text = Regex.Replace(text, patternKey, replace, RegexOptions.IgnoreCase);
            }
        }

    }


    void resetText()
    {
        // Each pattern keeps only its middle group: the first strips [url=...] and [/url] around a
        // word, and the second strips the [u][e51111] and [-][/u] around it. It works on
        // label.text, through the reference taken in Awake.
        string tag = @"(\[url=.*?\])(.*?)(\[\/url\])";
        string replacementtag = @"$2";

        string tag2 = @"(\[u\]\[e51111\])(.*?)(\[\-\]\[\/u\])";
        label.text = Regex.Replace(label.text, tag, replacementtag, RegexOptions.IgnoreCase);
        label.text = Regex.Replace(label.text, tag2, replacementtag, RegexOptions.IgnoreCase);


        Debug.Log("RESET " + label.text);
    }



    /// <summary>
    /// Rebuilds list_words from scratch with fixed entries: each Word gets a key and a definition,
    /// and some also get synonyms that replacement links to the same definition. Keys go into the
    /// regex pattern as written, so a multi-word key such as "Età del Bronzo" matches only that
    /// exact phrase, ignoring case.
    /// </summary>
    public void init_glossario()
    {
        list_words = new List<Word>();


        Word parola = new Word("Abside", "Struttura architettonica a pianta semicircolare.");
        parola.addSynonym("Abisdato");
        parola.addSynonym("absidata");

        list_words.Add(parola);

        parola = new Word("Agorà", "Spazio pubblico e di riunione con edifici per assemblee, per discutere di affari e giustizia e celebrare riti.");
        list_words.Add(parola);
        parola = new Word("Allegoria", "Rappresentazione pittorica o plastica di un concetto astratto. ");
        parola.addSynonym("allegorico");
        list_words.Add(parola);
        parola = new Word("Askòs", "Piccolo vaso porta-unguenti.");
        parola.addSynonym("askòi");
        list_words.Add(parola);
        parola = new Word("Auriga", "Guidatore di cocchio nel combattimento e nelle gare di cavalli.");
        list_words.Add(parola);
        parola = new Word("Contesto insediativo", "Territorio abitato in una determinata fase storica. ");
        list_words.Add(parola);
        parola = new Word("Corredo funerario", "Insieme di oggetti, ornamenti e offerte sepolti insieme al defunto.");
        list_words.Add(parola);
        parola = new Word("Cratere", "Grande vaso usato per mescolare il vino all'acqua e da cui si attingeva con un mestolo.");
        parola.addSynonym("crateri");
        list_words.Add(parola);
        parola = new Word("Dauni", "Nome dato dai Greci agli abitanti della Puglia settentrionale.");
        parola.addSynonym("daunia");        
        list_words.Add(parola);
        parola = new Word("Età del Bronzo", "Periodo della Preistoria, dal 3500 a.C. al 1200 a.C., caratterizzato dall'utilizzo di oggetti in bronzo. ");
        list_words.Add(parola);
        parola = new Word("Età del Ferro", "Periodo della Preistoria, dal dodicesimo all’ottavo secolo a.C., caratterizzato dall'utilizzo di oggetti in ferro.");
        list_words.Add(parola);
        parola = new Word("Età tardoantica", "Periodo successivo alla caduta dell’Impero romano, che va all’incirca dal quarto fino al settimo-ottavo secolo d.C.");        
        list_words.Add(parola);
        parola.addSynonym("tardoantico");
        parola = new Word("Hydria", "Vaso di grandi dimensioni utilizzato per attingere e trasportare l'acqua.");
        list_words.Add(parola);
        parola.addSynonym("hydrie");
        parola = new Word("Impasto", "Argilla non depurata, usata per la fabbricazione di vasi.");
        list_words.Add(parola);
        parola = new Word("Ipogeo", "Ambiente sotterraneo usato come camera sepolcrale o luogo di culto o abitazione.");
        list_words.Add(parola);
        parola.addSynonym("ipogei");
        parola = new Word("Kylix", "Vaso greco a forma di tazza di vario tipo.");
        list_words.Add(parola);
        parola.addSynonym("kylikes");
        parola = new Word("Lekythos", "Vaso per contenere unguenti e olii per il bagno o offerte funebri.");
        list_words.Add(parola);
        parola.addSynonym("lekythoi");
        parola = new Word("Messapi", "Nome dato dai Greci agli abitanti della Puglia meridionale.");
        list_words.Add(parola);
        parola.addSynonym("Messapia");
        parola = new Word("Metopa", "Lastra decorata con raffigurazioni a rilievo o dipinte. Assieme ai triglifi costituisce il fregio del tempio dorico.");
        list_words.Add(parola);
        parola.addSynonym("Metope");
        parola = new Word("Monolitico", "Formato da un solo blocco di pietra.");
        list_words.Add(parola);
        parola = new Word("Municipium", "Città conquistate dai Romani che mantenevano autonomia amministrativa ma pagavano tributi a Roma.");
        list_words.Add(parola);
        parola = new Word("Necropoli", "Cimitero.");
        list_words.Add(parola);
        parola = new Word("Neolitico", "Il più recente periodo dell’Età della Pietra, tra 7000 a.C. e 3500 a. C., caratterizzato dall’uso di strumenti di pietra levigata, dalla produzione di oggetti in ceramica, dall’invenzione della ruota e da un’economia basata su agricoltura e allevamento.");
        list_words.Add(parola);
        parola = new Word("Oinochoe", "Brocca con una sola ansa, usata per attingere o versare vino o altri liquidi. ");
        list_words.Add(parola);
        parola.addSynonym("oinochoai");
        parola = new Word("Paleolitico", "Periodo della Preistoria che fa da 2 milioni a 10.000 anni fa, in cui l’uomo imparò a realizzare oggetti in pietra.");
        list_words.Add(parola);
        parola = new Word("Peucezi", "Nome dato dai Greci agli abitanti della Puglia centrale.");
        list_words.Add(parola);
        parola.addSynonym("Peucezia");
        parola = new Word("Pithos", "Vaso di terracotta di forma troncoconica rovesciata per la conservazione dei cibi.");
        list_words.Add(parola);
        parola.addSynonym("Pithoi");
        parola = new Word("Polis", "Città-stato dell’antica Grecia");
        list_words.Add(parola);
        parola.addSynonym("Poleis");
        parola = new Word("Sacello", "Recinto o tempietto con un altare consacrato a una divinità.");
        list_words.Add(parola);
        parola = new Word("Sarcofago", "Cassa sepolcrale di pietra che poteva essere scolpita.");
        list_words.Add(parola);
        parola = new Word("Scavo stratigrafico", "Tecnica di indagine  che analizza il terreno dagli strati più recenti a quelli più antichi.");
        list_words.Add(parola);
        parola.addSynonym("Scavo archeologico");
        parola = new Word("Segnacolo", "Segno, elemento spesso decorato, per indicare sepolture.");
        list_words.Add(parola);
        parola = new Word("Stratigrafia archeologica", "Successione di strati di terreno contenenti materiali archeologici.");
        list_words.Add(parola);
        parola.addSynonym("Stratigrafia");
        parola = new Word("Terrecotte architettoniche", "Elementi decorativi in terracotta impiegati per rivestire la parte più alta degli edifici, il frontone e il tetto.");
        list_words.Add(parola);
        parola = new Word("Topografia", "Scienza che studia strumenti e metodi per la rappresentazione grafica di una parte della superficie terrestre.");
        parola.addSynonym("topografico");
        list_words.Add(parola);



    }



    /// <summary>
    /// base.Update runs NGUI's own label update first. The glossary rewrite then runs at most once,
    /// and text set after that is not rewritten.
    /// </summary>
    public void Update()
    {
        base.Update();
        // On the first update, once the text is set, the glossary terms are wrapped in links.
        if (!hasFirstUpdate && !replacementWordGlossario) { hasFirstUpdate = replacementWordGlossario = true; replacement(); }
    }



    /// <summary>
    /// GetComponent returns this label or the first UILabel left on the object. GetUrlAtPosition
    /// looks up the url markup under UICamera.lastHit.point, and UITooltip shows it, for example
    /// "necropoli", a line break, then "Cimitero.".
    /// </summary>
    void OnClick()
    {
        UILabel label = GetComponent<UILabel>();
        string url = label.GetUrlAtPosition(UICamera.lastHit.point);

        UITooltip.ShowText(url);

    }
}
