/*
 * Snaps a horizontal strip of sub-panels to whichever one is nearest a center marker. Start takes
 * the spacing between the first two sub-panels. Each Update finds the nearest panel by world x and
 * eases Panel toward that page, except between StartDrag and EndDrag. EndDrag reports the nearest
 * index through OnSnapping.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPanelPageScrollView : MonoBehaviour
{
    public delegate void OnPanelSnappingDelegate(int index);

    public OnPanelSnappingDelegate OnSnapping;

    public RectTransform Panel;
    public GameObject[] SubPanels;
    public RectTransform Center;
    
    private float[] _distance;
    private bool _dragging;
    private int _offset;
    private int _minPanelNum;

    void Start()
    {
        int panelCount = SubPanels.Length;
        _distance = new float[panelCount];
        // Needs at least two sub-panels, and the same spacing is used for every page.
        _offset = (int)Mathf.Abs(SubPanels[1].GetComponent<RectTransform>().anchoredPosition.x - SubPanels[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    void Update()
    {
        for (int i = 0; i < SubPanels.Length; i++)
        {
            _distance[i] = Mathf.Abs(Center.transform.position.x - SubPanels[i].transform.position.x);
        }
        float minDistance = Mathf.Min(_distance);

        for (int a = 0; a < SubPanels.Length; a++)
        {
            // On a tie, the last matching index wins.
            if (minDistance == _distance[a])
            {
                _minPanelNum = a;
            }
        }

        if (!_dragging)
        {
            // Page n sits at -n times the spacing. For example, a spacing of 800 with page 2
            // nearest gives a target x of -1600.
            LerpToPanel(_minPanelNum * Mathf.RoundToInt(-_offset));
        }

    }

    void LerpToPanel(int position)
    {
        // Each frame covers a fraction deltaTime*12 of the remaining gap, so the panel eases in
        // rather than jumping.
        float newX = Mathf.Lerp(Panel.anchoredPosition.x, position, Time.deltaTime * 12f);
        Vector2 newPosition = new Vector2(newX, Panel.anchoredPosition.y);
        Panel.anchoredPosition = newPosition;
    }

    public void ChangeToPanel(int index)
    {
        // Jumps at once, with no easing.
        Vector2 newPosition = new Vector2(index * Mathf.RoundToInt(-_offset), Panel.anchoredPosition.y);
        Panel.anchoredPosition = newPosition;
    }

    public void StartDrag()
    {
        _dragging = true;
    }

    public void EndDrag()
    {
        _dragging = false;

        if(OnSnapping!=null)
        {
            OnSnapping(_minPanelNum);
        }
    }

}
