/*
 * Base for UI panels that fade the CanvasGroup on panelBase in or out over 0.5 seconds. Input
 * stays off during both fades and is turned back on only when a fade-in finishes. A finished
 * fade-out deactivates the panel. panelBase needs a CanvasGroup.
 */
using DG.Tweening;
using UnityEngine;

public abstract class PanelHandler : MonoBehaviour {
    public GameObject           panelBase;

    public void FadeInPanels() {
        panelBase.SetActive(true);
        panelBase.GetComponent<CanvasGroup>().interactable    =   false;
        panelBase.GetComponent<CanvasGroup>().alpha           =   0f;
        // Moves this panel to the end of its siblings so it draws above them.
        transform.SetAsLastSibling();
        panelBase.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).
            OnComplete(() => FadeInEnd());
    }

    public void FadeOutPanels() {
        panelBase.GetComponent<CanvasGroup>().interactable = false;
        panelBase.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).
            OnComplete(() => FadeOutEnd());
    }

    private void FadeInEnd() {
        panelBase.GetComponent<CanvasGroup>().interactable     = true;
    }

    private void FadeOutEnd() {
        HidePanel();
    }

    public void HidePanel() {
        panelBase.SetActive(false);
    }

    private void Start () {
        panelBase.GetComponent<CanvasGroup>().interactable = false;
    }

    private void Update () {
    }
}
