/*
 * Runs a timed multiple-choice quiz for up to four players. Start fills parallel arrays with
 * question and answer texts and shows a first question. Update then plays a 3-2-1 countdown,
 * scores answers each frame, reveals the right answer and finally shows an end screen. The steps
 * share state: each frame the player selection fields are compared with randomTrueAnswerId, the
 * static timeIsUp flag opens the reveal, and the Wait coroutine sets inCoroutine so each question
 * is revealed once before Wait calls newQuestion. After questionsPerRound questions the end screen
 * adds the round scores to the GameManager players once and leaves through a chain of timed Invoke
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player slots run from 0 to 3. A slot whose CharacterSelection.selectedCharacters entry is 10 is
/// skipped. The playerLights entries and the Log1 to Log4 objects are addressed by the same slot
/// number.
/// </summary>
public class QuizGame : MonoBehaviour {
    // settings
    public int questionSize = 35; // max value of questions asked. increase the number to get more questions possible when playing the quiz 
    /// <summary>
    /// Update keeps asking while questionsAsked is at most this value. Since newQuestion increments
    /// questionsAsked each time it loads a question, the end screen appears on the frame after the
    /// counter first goes past it.
    /// </summary>
    public int questionsPerRound = 4; //number of questions per round

    public int id; //Reihenfolge der Fragen (random)
    /// <summary>
    /// Always 1 to 4, because Random.Range(1, 5) with ints excludes the upper bound. A value of 1
    /// puts the right answer in antwortOben, 2 in antwortRechts, 3 in antwortUnten and 4 in
    /// antwortLinks. panels[randomTrueAnswerId - 1] is the panel painted green at the reveal.
    /// </summary>
    public int randomTrueAnswerId; //Random Wahr/Falsch Antwort
    //Objekte
    public Text question;
    /// <summary>
    /// The four answer slots. newQuestion fills them according to randomTrueAnswerId, and
    /// quizEndscreen empties them.
    /// </summary>
    public Text antwortOben, antwortUnten, antwortRechts, antwortLinks;
    /// <summary>
    /// Written only by quizEndscreen, and only for slots whose character entry is below 10.
    /// </summary>
    public Text score1Text, score2Text, score3Text, score4Text;
    /// <summary>
    /// Static, so the ids already shown stay recorded when this component is created again on a
    /// later scene load. Repeats are therefore avoided across rounds until testIfAlreadyAsked
    /// clears the list.
    /// </summary>
    public static List<int> askedQuestions = new List<int>();
    public string[] questionArray; //Fragearray
    public string[] arrayEins; //array 1. Mögliche Antwort
    public string[] arrayZwei; //array 2. Mögliche Antwort
    public string[] arrayDrei; //array 3. Mögliche Antwort
    public string[] trueAnswerArray; //array wahre Antwort
    /// <summary>
    /// While one of these is true, Update keeps that player's light on and enables the matching Log
    /// emitter. newQuestion clears all four.
    /// </summary>
    public bool player1Selected, player2Selected, player3Selected, player4Selected; //Buttons Bool ob Antwort gegeben wird
    /// <summary>
    /// Compared with randomTrueAnswerId. newQuestion resets each to 0, a value no answer slot uses,
    /// so a player who has not chosen counts as wrong.
    /// </summary>
    public int player1Selection, player2Selection, player3Selection, player4Selection; //Wird zu einer Zahl gerechnet welche dann bestimmt welcher Button gedrückt wird.
    bool questionAnswered; //alle Antworten liegen vor und Zeit ist um?
    public int score1, score2, score3, score4; //Score eines jeden Spielers
    /// <summary>
    /// doQuiz checks these so a player earns at most one point per question, and newQuestion clears
    /// them for the next question.
    /// </summary>
    public bool score1given, score2given, score3given, score4given; //Bool ob Punkt schon vergeben wurde. Braucht es für nicht 1P-Modus (Mehere Fragen hintereinander)
    /// <summary>
    /// Incremented only in newQuestion, so the call made from Start already brings it to 1.
    /// </summary>
    public int questionsAsked; //Wie viele Fragen schon gestellt wurden
    /// <summary>
    /// Static. This class only clears it, in newQuestion. The reveal in Update begins on the first
    /// frame it reads true while no Wait coroutine is running.
    /// </summary>
    public static bool timeIsUp; //Zeit abgelaufen
    /// <summary>
    /// Wait sets this before its first yield, so later frames of the same reveal see it and do not
    /// start a second Wait.
    /// </summary>
    public bool inCoroutine; //im Loop (Zeit wurde gestoppt und richtige Antwort wird gezeigt)
    /// <summary>
    /// Wait sets it true, and the newQuestion call that follows sets it back to false.
    /// </summary>
    public bool finished; //ist die Zeit um - also ist Quizpart gerade vorbei 
    /// <summary>
    /// Static and four entries long. Update clears all entries at the top of every frame before it
    /// recomputes them.
    /// </summary>
    public static bool[] tempBool = new bool[4]; //Temporärer Bool welcher zusammengerechnet alle 4 Spieler widerspiegelt -> falls alle 4 falsch sind greift AllWrong Model
    /// <summary>
    /// Answer panels. Panel index must equal randomTrueAnswerId minus one, or the green highlight
    /// lands on the wrong panel.
    /// </summary>
    public GameObject[] panels; //Die arrows für Antworten

    //FARBE VOR DEM RICHTIGEN ANZEIGEN
    public Color defaultColor;
    /// <summary>
    /// newQuestion, Update and quizEndscreen all index entries 0 to 3 directly, so four lights must
    /// be assigned.
    /// </summary>
    public Light[] playerLights;
    /// <summary>
    /// The end-screen chain sets this animator's isReady bool two seconds before it calls
    /// GameManager.spielbrett.
    /// </summary>
    public Animator FadePanelAnim;
    /// <summary>
    /// Counts seconds only after the countdown has ended. quizEndscreen reads it to change the
    /// light colours and resets it to 0.
    /// </summary>
    float timer; //Timer welcher gezählt wird 
    List<int> scoreList = new List<int>(); //Scores der Spieler sortiert
    /// <summary>
    /// Guards the one-time transfer of round scores to the GameManager players, because
    /// quizEndscreen runs on every frame of the end screen.
    /// </summary>
    bool scoreAdded; //weniger fehleranf?llig - Kommt korrekt nur einmal vor, auch bei lebensänderung o.ä.
    public GameObject kreuz; //um option "Esc drücken" auszublenden im Pause Menü...[
    bool[] alreadyAdded = new bool[4]; //...]
    //StartTimer
    public Text startTimerText, fertigText; //3...2...1..START 
    bool fertigTextDone; //nicht mehrere Texte vorher zeigen 
    /// <summary>
    /// Grows by Time.deltaTime every frame and is never reset, so the countdown plays only once per
    /// component instance.
    /// </summary>
    float startTimer = 0; //Wie lange Timer schon läuft 
    int startTimerInt; //runden (302.03 -> 302)
    /// <summary>
    /// Static. Start sets it false, and Update sets it true once the last question has been played.
    /// </summary>
    public static bool spelgereed;

    //pause because of tutorial
    public bool noPause = true;

    // Use this for initialization
    void Start () {
        // noPause becomes false only during the 3 seconds a Wait reveal holds, and is set back to
        // true afterwards.
        noPause = true;
        // spelgereed is static, so it keeps its value across scene loads. It is cleared here so
        // that a true left over from a finished round does not carry into this one.
        spelgereed = false;

        //nur 4 Spieler gleichzeitig
        alreadyAdded = new bool[4];
        scoreList = new List<int>();

        // Random.Range with int arguments excludes the upper bound, so this gives 0 to
        // questionSize - 1. The id is marked as asked here, so testIfAlreadyAsked moves the
        // newQuestion call at the end of Start to a different id.
        id = Random.Range(0, questionSize);
        askedQuestions.Add(id);
        
        // newQuestion draws its own value, so this one is replaced before any answer is shown.
        randomTrueAnswerId = Random.Range(1, 5);

        // The five arrays are parallel: one index gives a question, its three wrong answers and
        // its right answer.
        questionArray = new string[questionSize];
        arrayEins = new string[questionSize];
        arrayZwei = new string[questionSize];
        arrayDrei = new string[questionSize];
        trueAnswerArray = new string[questionSize];

        // Sets every answer panel to the neutral colour. The reveal later paints them red and
        // green, and Wait restores this colour.
        for (int i = 0; i < panels.Length; i++) {
            panels[i].GetComponent<Image>().color = defaultColor;
        }

        questionArray[0] = "Wie viele Professoren und Dozenten gibt es im Studiengang AM?";
        questionArray[1] = "Aus wie vielen Studioproduktionen kann man wählen?";
        questionArray[2] = "Wie viele verschiedene Vorlesungen gibt es im Studiengang AM?";
        questionArray[3] = "Wann war die erste Film-Stupro?";
        questionArray[4] = "Wann wurde die ValviVo bedeutend vergrößert?";
        questionArray[5] = "Wann wurde das Tonstudio eingeweiht?";
        questionArray[6] = "Wie viele Studenten studierten laut Wikipedia im WS 15/16 an der ValviVo?";
        questionArray[7] = "Wer hat den Studiengang AM gegründet?";
        questionArray[8] = "Wie heißt der aktuelle Rektor der ValviVo?";
        questionArray[9] = "Was ist die offizielle Adresse der ValviVo?";
        questionArray[10] = "Wer ist der Studiengangsleiter des Studiengangs AM?";
        questionArray[11] = "Wie viele Kinder hat Prof. Dr. Martin Ebersold?";
        questionArray[12] = "Was hat die ValviVo für eine Jahresetat?";
        questionArray[13] = "Wie viele Studenten gibt es im Studiengang Audiovisuelle Medien pro Semester?";
        questionArray[14] = "Wie viele Studenten gab es im Gründungsjahr 1979 in AM?";
        questionArray[15] = "Wie viele Studiengänge gibt es an der ValviVo?";
        questionArray[16] = "Was ist das Motto der ValviVo?";
        questionArray[17] = "Welchen Abschluss hat man mit Ende des Studiums AM?";
        questionArray[18] = "Wie lange ist das Grundstudium von AM?";
        questionArray[19] = "Wie hieß der Studiengang AM vor der Umbenennung?";
        questionArray[20] = "Wann wurde der Studiengang umbenannt? ";
        questionArray[21] = "Wann war die erste MediaNight?";
        questionArray[22] = "Wie groß ist die Hauptnutzfläche der ValviVo?";
        questionArray[23] = "Wie viele Professoren gibt es insgesamt an der ValviVo?";
        questionArray[24] = "Das wievielte Semester ist bei AM das Praxissemester?";
        questionArray[25] = "Im wievielten Semester ist bei AM die erste Studioproduktion?";
        questionArray[26] = "Wann wurde die Hochschule 100 Jahre alt?";
        questionArray[27] = "Wie viele Semester war AM zwischen 2004 und 2011 lang?";
        questionArray[28] = "Wie heißt das Hochschulradio der ValviVo?";
        questionArray[29] = "Wie viele Medieneinheiten umfasst die Bibliothek der ValviVo?";
        questionArray[30] = "Wie heiß ist die Durchschnittstemperatur im Games Lab in etwa?";
        questionArray[31] = "Wie viele Löcher hat die Decke im Games-Lab in etwa?";
        questionArray[32] = "Welche Adresse hat die Bibliothek der ValviVo?";
        questionArray[33] = "Wie heißt der von AM selbst entwickelte Spieleautomat?";
        questionArray[34] = "Wie viel kosten die Pommes in der Mensa der ValviVo?";
        questionArray[35] = "Wer ist der dienstälteste Professor in AM?";
        questionArray[36] = "Wie viele Stockwerke hat der Würfel der ValviVo?";
        questionArray[37] = "Wie heißt das Hochschulorientierungssystem, was überall in der ValviVo steht?";
        questionArray[38] = "Wie heißt der extrem schnelle Rechner gegenüber der ValviVo?";
        questionArray[39] = "Wie heißt die Mensa der ValviVo?";
        questionArray[40] = "Wieviele Zeilen Code wurden für gAMe 40 geschrieben?";
        questionArray[41] = "Wie heißt der nette und hilfebereite technische Angestellte im Institut für Games?";
        questionArray[42] = "Das wievielte Jubiläum feiert der Studiengang Audiovisuelle Medien im Jahr 2029?";
        questionArray[43] = "Wie heißt die VFX- und Film-Studioproduktion im Jahr 2019?";
        questionArray[44] = "Wann wurde die Hochschule der Medien gegründet?";
        questionArray[45] = "Wie lautet die Postleitzahl von Stuttgart-Vaihingen, dem Standort der ValviVo?";
        questionArray[46] = "Was gehört im Hochsommer zur Standardausrüstung im Games-Lab?";
        questionArray[47] = "Die Gründer welcher bekannten Band haben Audiovisuelle Medien (Medientechnik) studiert?";
        questionArray[48] = "Was stellen die roten Striche im ValviVo-Logo dar?";
        questionArray[49] = "Wie viele Computerbildschirme stehen in etwa im Games-Lab?";

        //Q1
        arrayEins[0] = "34";
        arrayZwei[0] = "15";
        arrayDrei[0] = "19";
        // The trueAnswerArray entry is the one newQuestion places in the slot named by
        // randomTrueAnswerId. The three other arrays fill the remaining slots.
        trueAnswerArray[0] = "22";
        //Q2
        arrayEins[1] = "4";
        arrayZwei[1] = "6";
        arrayDrei[1] = "9";
        trueAnswerArray[1] = "7";
        //Q3
        arrayEins[2] = "30";
        arrayZwei[2] = "40";
        arrayDrei[2] = "50";
        trueAnswerArray[2] = "60";
        //Q4
        arrayEins[3] = "1980";
        arrayZwei[3] = "1987";
        arrayDrei[3] = "1990";
        trueAnswerArray[3] = "1981";
        //Q5
        arrayEins[4] = "2001";
        arrayZwei[4] = "1996";
        arrayDrei[4] = "200 n. Chr.";
        trueAnswerArray[4] = "1998";
        //Q6
        arrayEins[6] = "3221";
        arrayZwei[6] = "4302";
        arrayDrei[6] = "9232";
        trueAnswerArray[6] = "4589";
        //Q7
        arrayEins[5] = "1932";
        arrayZwei[5] = "2002";
        arrayDrei[5] = "1993";
        trueAnswerArray[5] = "1998";

        arrayEins[7] = "Ostwald und Brandt";
        arrayZwei[7] = "Albrecht und Hagedorn";
        arrayDrei[7] = "Kühne und Dr. Oetker";
        trueAnswerArray[7] = "Falkner und Mertens";

        arrayEins[8] = "Steve Jobs";
        arrayZwei[8] = "Prof. Dr. Lukas Brenner";
        arrayDrei[8] = "Rolf Hagedorn";
        trueAnswerArray[8] = "Prof. Dr. Konrad P. Wendler ";

        arrayEins[9] = "Fraunhofer Allee 30";
        arrayZwei[9] = "Stuttgarter Straße 20";
        arrayDrei[9] = "Hauptstraße 40";
        trueAnswerArray[9] = "Musterweg 10";

        arrayEins[10] = "Hans-Dieter Kollmann";
        arrayZwei[10] = "Dr. Jonas Weidner";
        arrayDrei[10] = "Prof. Stefan Marquardt";
        trueAnswerArray[10] = "Prof. Dr. Lukas Brenner";

        arrayEins[11] = "4";
        arrayZwei[11] = "3";
        arrayDrei[11] = "1";
        trueAnswerArray[11] = "5";

        arrayEins[12] = "En Appel und en Ei";
        arrayZwei[12] = "53,8 Mio Euro";
        arrayDrei[12] = "101,2 Mio Euro";
        trueAnswerArray[12] = "29,9 Mio Euro";

        arrayEins[13] = "100-120";
        arrayZwei[13] = "40-50";
        arrayDrei[13] = "20-30";
        trueAnswerArray[13] = "60-70";

        arrayEins[14] = "28";
        arrayZwei[14] = "22";
        arrayDrei[14] = "12";
        trueAnswerArray[14] = "16";

        arrayEins[15] = "31";
        arrayZwei[15] = "20";
        arrayDrei[15] = "17";
        trueAnswerArray[15] = "23";

        arrayEins[16] = "Lernen und Machen.";
        arrayZwei[16] = "Studieren macht Wissen.";
        arrayDrei[16] = "Wissen ist Macht.";
        trueAnswerArray[16] = "Studieren. Wissen. Machen.";

        arrayEins[17] = "Bachelor of Media";
        arrayZwei[17] = "Bachelor of Arts";
        arrayDrei[17] = "Bachelor of Science";
        trueAnswerArray[17] = "Bachelor of Engineering";

        arrayEins[18] = "1 Semester";
        arrayZwei[18] = "4 Semester";
        arrayDrei[18] = "2 Semester";
        trueAnswerArray[18] = "3 Semester";

        arrayEins[19] = "Film- und Audiotechnik";
        arrayZwei[19] = "Erzeugnisse der Medientechnik";
        arrayDrei[19] = "Audiotechnik und Medien";
        trueAnswerArray[19] = "Medientechnik";

        arrayEins[20] = "2007";
        arrayZwei[20] = "1986";
        arrayDrei[20] = "2000";
        trueAnswerArray[20] = "1998";

        arrayEins[21] = "1992";
        arrayZwei[21] = "1988";
        arrayDrei[21] = "2000";
        trueAnswerArray[21] = "1983";

        arrayEins[22] = "17.000 qm";
        arrayZwei[22] = "30.000 qm";
        arrayDrei[22] = "11.200 qm";
        trueAnswerArray[22] = "22.000 qm";

        arrayEins[23] = "109";
        arrayZwei[23] = "92";
        arrayDrei[23] = "201";
        trueAnswerArray[23] = "131";

        arrayEins[24] = "Praxissemester?";
        arrayZwei[24] = "6. Semester";
        arrayDrei[24] = "4. Semester";
        trueAnswerArray[24] = "5. Semester";

        arrayEins[25] = "6. Semester";
        arrayZwei[25] = "3. Semester";
        arrayDrei[25] = "5. Semester";
        trueAnswerArray[25] = "4. Semester";

        arrayEins[26] = "1980";
        arrayZwei[26] = "1995";
        arrayDrei[26] = "2014";
        trueAnswerArray[26] = "2003";

        arrayEins[27] = "5";
        arrayZwei[27] = "8";
        arrayDrei[27] = "7";
        trueAnswerArray[27] = "6";

        arrayEins[28] = "STUDio 88,6";
        arrayZwei[28] = "StudiRad";
        arrayDrei[28] = "Antenne ValviVo";
        trueAnswerArray[28] = "Horads";

        arrayEins[29] = "Etwa 45.000";
        arrayZwei[29] = "Etwa 70.000";
        arrayDrei[29] = "Etwa 30.000";
        trueAnswerArray[29] = "Etwa 50.000";

        arrayEins[30] = "32,1 °C";
        arrayZwei[30] = "21,9 °C (Klimaanlage)";
        arrayDrei[30] = "26,3 °C";
        trueAnswerArray[30] = "unmenschlich";

        arrayEins[31] = "1.245";
        arrayZwei[31] = "5.533";
        arrayDrei[31] = "1.345";
        trueAnswerArray[31] = "5.839";

        arrayEins[32] = "Taubengraßweg 17";
        arrayZwei[32] = "Siedlungsstraße 26";
        arrayDrei[32] = "Fraunhofer Allee 2";
        trueAnswerArray[32] = "Musterweg 8";

        arrayEins[33] = "GameBox";
        arrayZwei[33] = "SpielBude";
        arrayDrei[33] = "ZockKasten";
        trueAnswerArray[33] = "HelGA";

        arrayEins[34] = "2,20 Euro";
        arrayZwei[34] = "3,00 Euro";
        arrayDrei[34] = "ungesunde Pommes werden dort nicht verkauft";
        trueAnswerArray[34] = "2,50 Euro";

        arrayEins[35] = "Lukas Brenner";
        arrayZwei[35] = "Martin Ebersold";
        arrayDrei[35] = "Rolf Hagedorn";
        trueAnswerArray[35] = "Gregor Lindqvist";

        arrayEins[36] = "2";
        arrayZwei[36] = "5";
        arrayDrei[36] = "3";
        trueAnswerArray[36] = "4";

        arrayEins[37] = "FINDUS";
        arrayZwei[37] = "VALVIVOFind";
        arrayDrei[37] = "NAVHDM";
        trueAnswerArray[37] = "HORST";

        arrayEins[38] = "Macintosh";
        arrayZwei[38] = "Rechenleistungszentrum";
        arrayDrei[38] = "Hochleistungsrechner";
        trueAnswerArray[38] = "Höchstleistungsrechner";

        arrayEins[39] = "StudiEss";
        arrayZwei[39] = "Mensa 3";
        arrayDrei[39] = "Überteuert-Bar";
        trueAnswerArray[39] = "EssBar";

        arrayEins[40] = "ca. 5700";
        arrayZwei[40] = "ca. 8000";
        arrayDrei[40] = "263";
        trueAnswerArray[40] = "ca. 14000";

        arrayEins[41] = "Joachim";
        arrayZwei[41] = "Herbert";
        arrayDrei[41] = "Adalbert";
        trueAnswerArray[41] = "Tobias";

        arrayEins[42] = "60";
        arrayZwei[42] = "40";
        arrayDrei[42] = "45";
        trueAnswerArray[42] = "50";

        arrayEins[43] = "Eier machen Kuchen";
        arrayZwei[43] = "Kuchenschlacht";
        arrayDrei[43] = "Eine Torte ist unser Bezug";
        trueAnswerArray[43] = "Zwischen Mehl und Milch";

        arrayEins[44] = "1. September 1993";
        arrayZwei[44] = "1. Juli 1996";
        arrayDrei[44] = "1. Oktober 1985";
        trueAnswerArray[44] = "1. September 2001";

        arrayEins[45] = "70124";
        arrayZwei[45] = "70672";
        arrayDrei[45] = "70191";
        trueAnswerArray[45] = "70569";

        arrayEins[46] = "Eine Klimaanlage";
        arrayZwei[46] = "Ventilatoren für Jedermann";
        arrayDrei[46] = "Ein kleines Planschbecken";
        trueAnswerArray[46] = "Eine Wärmelampe";

        arrayEins[47] = "Die fantastischen Vier";
        arrayZwei[47] = "Alphaville";
        arrayDrei[47] = "Depeche Mode";
        trueAnswerArray[47] = "Fools Garden";

        arrayEins[48] = "Einen Barcode";
        arrayZwei[48] = "Umriss des Hauptgebäudes";
        arrayDrei[48] = "Alle Gebäude der ValviVo";
        trueAnswerArray[48] = "valvivo";

        arrayEins[49] = "ca. 55";
        arrayZwei[49] = "ca. 30";
        arrayDrei[49] = "ca. 35";
        trueAnswerArray[49] = "ca. 45";

        // Overwritten by the newQuestion call on the next line. That call also fills the four
        // answer slots and raises questionsAsked to 1.
        question.text = questionArray[id];
        newQuestion();
    }

    // Update is called once per frame
    void Update() {
        // reset temp bools
        for (int i = 0; i < tempBool.Length; i++) {
            // Cleared first, so a slot skipped below because its character entry is 10 reads false
            // instead of keeping its value from the previous frame.
            tempBool[i] = false;
        }

        //Pr?fen ob alle Falsch ist (Alle Spieler beteiligt)          |es wird geordnet nach den selected characters, da durchgehende 
        //Zuordnung unterbrochen ist bei character 1,3 oder bei 1,2 wenn 3 nicht ausgew?hlt ist                                       |Zuordnung so gew?hrleistet wird 
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++) {    //muss gemacht werden, da sonst player 2 lampe auch aus ist, wenn player 4 falsch ist.
            // A slot is tested only when its character entry is not 10. The result is stored at
            // the loop index i, so player k always lands in tempBool[k-1], even when earlier slots
            // are unused.
            if (CharacterSelection.selectedCharacters[i] != 10) {    //!= 10 -> Spieler wurden ausgew?hlt
                                                                                
                if (i == 0) {    //Spieler 1
                    if (player1Selection == randomTrueAnswerId) {
                        tempBool[0] = true;
                        
                    }
                    else {
                        tempBool[0] = false;
                        
                    }
                    

                }

                if (i == 1) {    //Spieler 2
                    if (player2Selection == randomTrueAnswerId) {
                        tempBool[1] = true;
                    }
                    else {
                        tempBool[1] = false;
                    }
                    

                }

                if (i == 2) {    //Spieler 3
                    if (player3Selection == randomTrueAnswerId) {
                        tempBool[2] = true;
                    }
                    else {
                        tempBool[2] = false;
                    }
                    

                }

                if (i == 3) {    //Spieler 4
                    if (player4Selection == randomTrueAnswerId) {
                        tempBool[3] = true;
                    }
                    else {
                        tempBool[3] = false;
                    }
                    
                }
            }
            
            Debug.Log("TEMP BOOL an der Stelle " + i + " ist: " + tempBool[i]);
        }
        Debug.Log("-----------------");



        //Pr?fen ob alle Falsch ist
        bool allWrong = true; //Wenn einer Richtig ist -> false (auch wenn gar kein Character ausgewählt wurde!)

        // This loop runs over the four tempBool entries but reads selectedCharacters[i], so that
        // array needs at least four entries.
        for (int i = 0; i < tempBool.Length; i++) {
            // Unused slots are ignored, so allWrong stays true when no slot is in use. It is also
            // true at the start of each question, because every selection is then 0.
            if (CharacterSelection.selectedCharacters[i] != 10) { // != -> Characters w?rden nicht abge?ndert wenn nur 1 Player 
                if (tempBool[i] == true) {
                    allWrong = false;
                }
            }
        }

        Debug.Log("All wrong: " + allWrong);



        // Switches the FMOD global parameter triggers on the objects named Standard and AllWrong.
        // GameObject.Find runs every frame, and both objects must exist in the scene with that
        // component, or this line throws.
        if (allWrong) {
            GameObject.Find("Standard").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
            GameObject.Find("AllWrong").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        }

        if (!allWrong) {
            GameObject.Find("Standard").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
            GameObject.Find("AllWrong").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
        }


        //Start Timer
        startTimer += Time.deltaTime;
        // Worked example: startTimer 0.4 gives 3, 1.7 gives 2, 2.9 gives 1, and 3.2 gives 0, which
        // shows START. From 4.0 the value is -1, the text clears and the quiz itself runs, so each
        // step lasts one second.
        startTimerInt = 3-(int)startTimer;
        if (startTimerInt > 0) {
            startTimerText.text = startTimerInt.ToString();
        }else if (startTimerInt == 0) {
            startTimerText.text = "START";
            
        }else {
            startTimerText.text = string.Empty;
            //nach Start Timer

            timer += Time.deltaTime;

            // These blocks run every frame while their flag is set and keep enabling the light and
            // the Log emitter. Wait later disables the emitters, and newQuestion turns the lights
            // off.
            if (player1Selected) {
                playerLights[0].gameObject.SetActive(true);
                if (CharacterSelection.selectedCharacters[0] != 10) {
                    GameObject.Find("Log1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                }
            }
            if (player2Selected) {
                playerLights[1].gameObject.SetActive(true);
                if (CharacterSelection.selectedCharacters[1] != 10) {
                    GameObject.Find("Log2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                }
            }
            if (player3Selected) {
                playerLights[2].gameObject.SetActive(true);
                if (CharacterSelection.selectedCharacters[2] != 10) {
                    GameObject.Find("Log3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                }
            }
            if (player4Selected) {
                playerLights[3].gameObject.SetActive(true);
                if (CharacterSelection.selectedCharacters[3] != 10) {
                    GameObject.Find("Log4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                }
            }

            // With questionsPerRound at 4: the newQuestion call in Start sets questionsAsked to 1,
            // and each Wait ends in another newQuestion. Questions 1 to 4 are played, after the
            // fourth reveal the counter reaches 5, and the next frame goes to the end screen.
            if (questionsAsked <= questionsPerRound) {
                // Once Wait has set inCoroutine, this test is false for the rest of the reveal, so
                // the else branch keeps running doQuiz during the 3 second wait as well.
                if (timeIsUp && !inCoroutine) {
                    for (int i = 0; i < panels.Length; i++) {
                        // All panels turn red first, then the panel of the right answer is painted
                        // green over that.
                        panels[i].GetComponent<Image>().color = Color.red;
                    }
                    // randomTrueAnswerId is 1 to 4, so this index is 0 to 3, and panels needs at
                    // least four entries.
                    panels[randomTrueAnswerId-1].GetComponent<Image>().color = Color.green;

                    // Wait sets inCoroutine before it yields, so this branch is entered on one
                    // frame per question, and the light colours below are set once.
                    StartCoroutine(Wait());
                    
                    //Lights
                    if (player1Selection == randomTrueAnswerId) {
                        // The light colour follows the selection at reveal time. The score,
                        // however, was given by doQuiz on the earlier frame when the selection
                        // first matched.
                        playerLights[0].color = Color.green;
                    }
                    else {
                        playerLights[0].color = Color.red;
                    }

                    if (player2Selection == randomTrueAnswerId) {
                        playerLights[1].color = Color.green;
                    }
                    else {
                        playerLights[1].color = Color.red;
                    }

                    if (player3Selection == randomTrueAnswerId) {
                        playerLights[2].color = Color.green;
                    }
                    else {
                        playerLights[2].color = Color.red;
                    }

                    if (player4Selection == randomTrueAnswerId) {
                        playerLights[3].color = Color.green;
                    }
                    else {
                        playerLights[3].color = Color.red;
                    }
                }
                else {
                    // Runs on each frame before the reveal, so a point is given as soon as a
                    // selection matches. score1given to score4given limit it to one point per
                    // question.
                    doQuiz();
                }
            }
            else {
                spelgereed = true;
                if (!fertigTextDone) {
                    // Picks one text at random from GameManager.endTexte, using an int
                    // Random.Range, so any index from 0 to Length - 1 can come up. fertigTextDone
                    // stops a new pick on later frames.
                    fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];
                    fertigTextDone = true;
                }

                // From here on this is called on every frame. quizEndscreen keeps its one-time
                // work behind scoreAdded.
                quizEndscreen();
            }



            // finished is set true at the end of Wait and set back to false by the newQuestion
            // call right after it.
            if (timeIsUp && finished) { // When time is 0
                StartCoroutine(Wait());
            }
        }
        }
    /// <summary>
    /// Holds the reveal for 3 seconds. It then silences the Log emitters of used slots, restores
    /// the panel colours and loads the next question. The steps before the yield run at once when
    /// StartCoroutine is called, which is what stops Update from starting a second copy.
    /// </summary>
    private IEnumerator Wait() {
        inCoroutine = true;
        noPause = false;
        Debug.Log("Pause...");
        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 makes this pause last until
        // time runs again.
        yield return new WaitForSeconds(3);
        // Only used slots are touched, which is the same condition under which Update enabled
        // these emitters.
        if (CharacterSelection.selectedCharacters[0] != 10) {
            GameObject.Find("Log1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
        if (CharacterSelection.selectedCharacters[1] != 10) {
            GameObject.Find("Log2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
        if (CharacterSelection.selectedCharacters[2] != 10) {
            GameObject.Find("Log3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
        if (CharacterSelection.selectedCharacters[3] != 10) {
            GameObject.Find("Log4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }


        noPause = true;
        Debug.Log("keine Pause mehr");

        Debug.Log("Ende..");
        inCoroutine = false;
        // newQuestion below sets finished back to false. It also clears timeIsUp, so the reveal
        // does not start again.
        finished = true;

        for (int i = 0; i < panels.Length; i++) {
            panels[i].GetComponent<Image>().color = defaultColor;
        }

        newQuestion();
    }

    /// <summary>
    /// Gives a player one point when their selection equals randomTrueAnswerId and no point has
    /// been given for this question yet. Once given, the point stays even if the selection changes
    /// later, and a selection of 0 never matches. It is called from Update and at the end of
    /// newQuestion; in that second call every selection has just been reset, so nothing is scored.
    /// </summary>
    void doQuiz() {
        if (player1Selection == randomTrueAnswerId && !score1given) {
            score1 = score1 + 1;
            score1given = true;
            
        }

        if (player2Selection == randomTrueAnswerId && !score2given) {
            score2 = score2 + 1;
            score2given = true;
        }

        if (player3Selection == randomTrueAnswerId && !score3given) {
            score3 = score3 + 1;
            score3given = true;
        }

        if (player4Selection == randomTrueAnswerId && !score4given) {
            score4 = score4 + 1;
            score4given = true;
        }

    }

    /// <summary>
    /// Resets per-question state in this order: selections and selected flags, then lights off and
    /// white, then the flags that drive the reveal. It then draws an unused id and a right-answer
    /// slot, lays out the four texts and counts the question.
    /// </summary>
    void newQuestion() {
        player1Selection = 0;
        player2Selection = 0;
        player3Selection = 0;
        player4Selection = 0;

        player1Selected = false;
        player2Selected = false;
        player3Selected = false;
        player4Selected = false;

        // Lights stay off until a player answers, and Update turns each one on again from its
        // playerNSelected flag.
        playerLights[0].gameObject.SetActive(false);
        playerLights[1].gameObject.SetActive(false);
        playerLights[2].gameObject.SetActive(false);
        playerLights[3].gameObject.SetActive(false);

        // clear lights colors
        playerLights[0].color = Color.white;
        playerLights[1].color = Color.white;
        playerLights[2].color = Color.white;
        playerLights[3].color = Color.white;

        finished = false;
        // Clearing timeIsUp ends the reveal condition in Update. Wait has already reset
        // inCoroutine before calling this.
        timeIsUp = false;
        questionAnswered = false;

        //Q A Sys
        id = Random.Range(0, questionSize);
        // The first draw is only a candidate. testIfAlreadyAsked replaces it with an id not yet in
        // askedQuestions.
        id = testIfAlreadyAsked(id);
        // Recorded now, so later draws steer around this id.
        askedQuestions.Add(id);
        randomTrueAnswerId = Random.Range(1, 5);
        //Bool f?r Score
        score1given = false;
        score2given = false;
        score3given = false;
        score4given = false;

        question.text = questionArray[id];

        // Each case puts the right answer in one slot and spreads the three wrong ones over the
        // rest. Example: randomTrueAnswerId 3 puts trueAnswerArray[id] in antwortUnten, arrayEins
        // in antwortRechts, arrayZwei in antwortOben and arrayDrei in antwortLinks.
        if (randomTrueAnswerId == 1) {
            antwortOben.text = trueAnswerArray[id];
            antwortLinks.text = arrayEins[id];
            antwortUnten.text = arrayZwei[id];
            antwortRechts.text = arrayDrei[id];
        }

        if (randomTrueAnswerId == 2) {
            antwortRechts.text = trueAnswerArray[id];
            antwortUnten.text = arrayEins[id];
            antwortLinks.text = arrayZwei[id];
            antwortOben.text = arrayDrei[id];
        }

        if (randomTrueAnswerId == 3) {
            antwortUnten.text = trueAnswerArray[id];
            antwortRechts.text = arrayEins[id];
            antwortOben.text = arrayZwei[id];
            antwortLinks.text = arrayDrei[id];
        }

        if (randomTrueAnswerId == 4) {
            antwortLinks.text = trueAnswerArray[id];
            antwortOben.text = arrayEins[id];
            antwortUnten.text = arrayZwei[id];
            antwortRechts.text = arrayDrei[id];
        }


        // Counts this question. The call from Start makes it 1, so the value equals the number of
        // the question now showing.
        questionsAsked++;
        //------sound
        if (questionsAsked == 4) { // every question played -> the last
            //Endsound
            GameObject.Find("EndSoundReset").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
            // Fires when the fourth question is loaded; the check uses the literal 4, not
            // questionsPerRound. quizEndscreen later swaps the two triggers back.
            GameObject.Find("EndSound").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        }



        // Every selection was just set to 0 and the given flags were cleared, so this call gives
        // no points.
        doQuiz();
    }

    /// <summary>
    /// Builds the final screen on every frame: it swaps the sound triggers, hides the pause option
    /// and the panels, clears the texts and shows the score lines of used slots. On the first call
    /// only, it adds the round points to the GameManager players and starts the exit sequence.
    /// </summary>
    public void quizEndscreen() {

        //Endsound
        GameObject.Find("EndSound").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
        GameObject.Find("EndSoundReset").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;

        kreuz.SetActive(false);

        // timer keeps growing with Time.deltaTime in Update, so roughly every 0.3 seconds each
        // light gets a new random colour and the timer starts over.
        if (timer > 0.3) {
                    playerLights[0].color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                    playerLights[1].color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                    playerLights[2].color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                    playerLights[3].color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                    timer = 0;
                }

                foreach (GameObject panel in panels) {
                    panel.SetActive(false);
                }

                antwortLinks.text = string.Empty;
                antwortOben.text = string.Empty;
                antwortUnten.text = string.Empty;
                antwortRechts.text = string.Empty;
                question.text = "Endstand";

        // Here a used slot is one whose entry is below 10, while Update tests for not equal to 10.
        if (CharacterSelection.selectedCharacters[0] < 10) {
            score1Text.text = "Spieler 1: +" + score1;
        }

        if (CharacterSelection.selectedCharacters[1] < 10) {
            score2Text.text = "Spieler 2: +" + score2;
        }

        if (CharacterSelection.selectedCharacters[2] < 10) {
            score3Text.text = "Spieler 3: +" + score3;
        }

        if (CharacterSelection.selectedCharacters[3] < 10) {
            score4Text.text = "Spieler 4: +" + score4;
        }
        

        if (!scoreAdded) {
            Debug.Log("LEVEL1");
            
                //quiz put scores
                if (CharacterSelection.selectedCharacters[0] < 10) { //Player == AI -> not added and the other players can use the same index in the array -> !Players get no score 
                    // The slot's value indexes myCharactersTags, and the resulting tag picks the
                    // GameManager player whose score gets this round's points. The value must
                    // therefore be a valid index into myCharactersTags.
                    GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[0]]).score += score1;
                }
            
                if (CharacterSelection.selectedCharacters[1] < 10) {
                    Debug.Log("LEVEL2_2");
                    GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[1]]).score += score2;
                }
            
                if (CharacterSelection.selectedCharacters[2] < 10) {
                    Debug.Log("LEVEL2_3");
                    GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[2]]).score += score3;
                }

                if (CharacterSelection.selectedCharacters[3] < 10) {
                    Debug.Log("LEVEL2_4");
                    GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[3]]).score += score4;
                }

            // Set after all four additions, so later frames skip this block and points are not
            // added a second time.
            scoreAdded = true;

            scoreList.Sort();
            Debug.Log("Added and Sorted");
            Debug.Log("Before Coroutine");
            // Started inside the scoreAdded guard, so the exit sequence starts only once.
            StartCoroutine(WaitTillScreenRead());
        }

    }

    /// <summary>
    /// Waits 1 second, then Invoke schedules wait after GameManager.pastGameDelay seconds. Invoke
    /// finds methods by their string names, so renaming wait or NextLvl breaks the chain without a
    /// compile error.
    /// </summary>
    IEnumerator WaitTillScreenRead() {
        Debug.Log("EnteredWait");
        yield return new WaitForSeconds(1);
        Invoke("wait", GameManager.pastGameDelay);
    }
    
    void wait() {
        FadePanelAnim.SetBool("isReady", true);
        // From the first end-screen frame, the total delay to NextLvl is 1 + pastGameDelay + 2
        // seconds.
        Invoke("NextLvl", 2f);
    }

    void NextLvl() {
        GameManager.spielbrett();
    }
    /// <summary>
    /// Scans askedQuestions. On a match it draws a fresh id and checks it again, returning the
    /// first id not yet in the list. Once every id is in the list, the list starts over.
    /// </summary>
    public int testIfAlreadyAsked(int id) {
        bool exist = false;
        // alle Fragen schon gestellt -> sie dürfen wieder drankommen
        if (askedQuestions.Count >= questionSize) {
            askedQuestions.Clear();
        }

        // A plain linear scan with no early exit: exist ends true if any entry equals id.
        for (int i = 0; i < askedQuestions.Count; i++) {
            if (askedQuestions[i] == id) {
                exist = true;
            }
        }

        // Each retry is a fresh random draw, so the recursion depth is not fixed and tends to grow
        // as the list fills. Example: with 34 of 35 ids asked, a draw finds the one free id with
        // chance 1 in 35, so about 35 draws are needed on average.
        if (exist) {
            //generate id again
            id = Random.Range(0, questionSize);
            //check again for new generated id
            return testIfAlreadyAsked(id);
        }

        return id;

    }
}
