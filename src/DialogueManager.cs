/*
 * Shows a dialogue one sentence at a time. StartDialogue queues every sentence and shows the
 * first, and each DisplayNextSentence call types the next one letter per frame. When the queue
 * runs dry the box closes. In the scene named StarterScene the first panel is then swapped for the
 * second after two seconds, and the enter object appears once a dialogue ends while the second
 * panel is showing.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogueManager : MonoBehaviour
{
    private Scene scene;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI dialogueText;
    public GameObject textBox;
    public Animator animator;
    private Queue<string> sentences;
    public bool Dialog;
    [SerializeField] private GameObject panel1;
    [SerializeField] private GameObject panel2;
    [SerializeField] private GameObject enter;
    void Start()
    {
        Dialog = false;
        sentences = new Queue<string>();
        // The scene is read once here, so the StarterScene checks use the scene active at Start.
        scene = SceneManager.GetActiveScene();
    }
    public void StartDialogue(Dialogue dialogue) {
        Dialog = true;
        textBox.SetActive(true);
        animator.SetBool("isOpen",true);
        nameText.text = dialogue.name;
        
        // Clearing drops any sentences left over from an unfinished dialogue.
        sentences.Clear();

        foreach(string sentence in dialogue.sentences) {
            sentences.Enqueue(sentence);
        }
        DisplayNextSentence();
    }
    public void DisplayNextSentence() {
        if(sentences.Count == 0) {
            EndDialogue();
            if(scene.name == "StarterScene") {
                Next();
            }
            return;
        }
        string sentence = sentences.Dequeue();
        // Stopping the running typer keeps two sentences from interleaving when the player
        // advances mid-sentence.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }
    IEnumerator TypeSentence(string sentence) {
        dialogueText.text = "";
        foreach(char letter in sentence.ToCharArray()) {
            dialogueText.text += letter;
            // Yields one frame per character, so a 60-letter sentence takes 60 frames to appear.
            yield return null;
        }
    }
    void EndDialogue() {
        Dialog = false;
        animator.SetBool("isOpen", false);
        textBox.SetActive(false);
        if (scene.name == "StarterScene") {
            if (panel2.activeSelf) {
                enter.SetActive(true);
            }
        }
    }
    void Next() {
        // Runs only before the second panel appears, so later dialogues do not repeat the swap.
        if (!panel2.activeSelf) {
            panel1.SetActive(false);
            // Invoke finds the method named panel by its string name, so the two names must match.
            Invoke("panel", 2f);
        }
    }
    void panel() {
        panel2.SetActive(true);
    }
}
