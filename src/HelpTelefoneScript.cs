/*
 * Sends the current question as a text message, once per instance. AjudaTelefone opens a panel
 * prefilled with the last saved number. EnviarSMS saves the number typed there, closes the panel
 * and calls Mensagem, which reads that number back from preferences and opens an sms: link. After
 * sending, TelefoneOn is false, so AjudaTelefone no longer opens the panel.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HelpTelefoneScript : MonoBehaviour
{
    public bool TelefoneOn;

    public QuizLogicScript scriptQuizLogic;

    public Button btTelefone;

    public Text txtQuestion;

    public GameObject MaskTelefone;

    public Button btEnviarMsg;

    public Text txtTelefone;

    public string telefoneNumber;

    public HelpTelefoneScript()
    {
        TelefoneOn = true;
    }

    public virtual void Start()
    {
        scriptQuizLogic = (QuizLogicScript)GameObject.Find("MainGameObject").GetComponent(typeof(QuizLogicScript));
        // The panel and send button start hidden and disabled until AjudaTelefone opens them.
        MaskTelefone.SetActive(false);
        btEnviarMsg.interactable = false;
    }

    public virtual void Mensagem()
    {
        var mensagem = RuntimeServices.op_Addition(RuntimeServices.op_Addition(txtQuestion.text, "\n\n"), "Enviado do jogo Conheço Angola");
        var numero = PlayerPrefs.GetString("TelefoneNumber");
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(numero, " "), mensagem));
        // The body is percent-escaped so newlines and non-ASCII characters survive inside the
        // link; the device's messaging app handles it from there.
        Application.OpenURL($"sms:{numero}?body={Uri.EscapeDataString(mensagem)}");
    }

    public virtual void AjudaTelefone()
    {
        if (TelefoneOn)
        {
            telefoneNumber = PlayerPrefs.GetString("TelefoneNumber");
            txtTelefone.text = telefoneNumber;
            MaskTelefone.SetActive(true);
            btEnviarMsg.interactable = true;
            btTelefone.interactable = false;
            Debug.Log(RuntimeServices.op_Addition("Num Tel: ", telefoneNumber));
        }
    }

    public virtual void EnviarSMS()
    {
        telefoneNumber = txtTelefone.text.ToString();
        // The number must be saved before Mensagem runs, because Mensagem reads it from
        // PlayerPrefs rather than from the text field.
        PlayerPrefs.SetString("TelefoneNumber", telefoneNumber);
        MaskTelefone.SetActive(false);
        btEnviarMsg.interactable = false;
        Mensagem();
        TelefoneOn = false;
    }

    public virtual void Main()
    {
    }
}
