/*
 * Makes a vertical ScrollRect snap to evenly spaced stops and maps the chosen stop to a year.
 * Start precomputes the stop positions as multiples of velicinaJednog. When a drag ends, a
 * coroutine waits for the scroll to slow, picks the nearest stop and raises a flag that lets
 * Update lerp the content onto it. Starting a drag or pressing an arrow cancels that coroutine,
 * and the arrows step one stop at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SnapujSlider : MonoBehaviour
{
    float[] pozicijeSlidera;
    public ScrollRect scrollRect;
    bool pomerajSeKaPoziciji = false;
    public int velicinaScroll = 3240;
    public int brojPozicija = 81;
    /// <summary>
    /// This is the distance between stops; stop i sits at i * 40.12, e.g. stop 3 at 120.36.
    /// </summary>
    float velicinaJednog = 40.12f;
    /// <summary>
    /// The current stop index; it starts at 17 to match the position set in Start.
    /// </summary>
    int indexNajblizeg = 17;

    void Start()
    {
        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }
        pozicijeSlidera = new float[brojPozicija];
        for (int i = 0; i < brojPozicija; i++)
        {
            pozicijeSlidera[i] =  i * velicinaJednog;
        }
        // The list starts on stop 17, so VratiTrenutnoGodishte returns 2000 before any input.
        scrollRect.content.localPosition = new Vector3(0f, pozicijeSlidera[17], 0f); 
    }

    void Update()
    {
        if (pomerajSeKaPoziciji)
        {
            // Each frame covers 20% of the remaining distance, and the flag clears once the gap is
            // under 0.01, so snap speed depends on frame rate.
            scrollRect.content.localPosition = Vector3.Lerp(scrollRect.content.localPosition, new Vector3(0f, pozicijeSlidera[indexNajblizeg], 0f), 0.2f);
            if (Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[indexNajblizeg]) < 0.01f)
            {
                pomerajSeKaPoziciji = false;
            }
        }
    }

    public void PoceoDrag()
    {
        pomerajSeKaPoziciji = false;
        StopCoroutine("ZavrshiAnimaciju");
    }

    public void ZavrshioDrag()
    {

        StartCoroutine("ZavrshiAnimaciju");
    }

    IEnumerator ZavrshiAnimaciju()
    {
        // Velocity is checked every second frame until its vertical size drops to 30 or below.
        while (Mathf.Abs(scrollRect.velocity.y) > 30f)
        {
            yield return null;
            yield return null;
        }
        scrollRect.velocity = Vector2.zero;
        indexNajblizeg = 0;
        // Only stops closer than one spacing qualify, and stops 0 and brojPozicija-1 are skipped,
        // so the result is 1..79 (with 81 stops) or 0 when none qualifies; e.g. at y = 100, stop 2
        // (80.24, gap 19.76) beats stop 3 (120.36, gap 20.36).
        float najmanja = velicinaJednog;
        for (int i = 1; i < brojPozicija-1; i++)
        {
            float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
            if (razlika < najmanja)
            {
                najmanja = razlika;
                indexNajblizeg = i;
            }
        }
        Debug.Log("krece se ka: " + indexNajblizeg);
        pomerajSeKaPoziciji = true;
    }

    public int VratiTrenutnoGodishte()
    {
        // A larger index means an earlier year: index 0 gives 2017 and index 30 gives 1987.
        return (2017 - indexNajblizeg);
    }

    public void KlikStrelicaGore()
    {
        // If the list is still moving, the current nearest stop is found first so the step starts
        // from where the content actually is.
        if (Mathf.Abs(scrollRect.velocity.y) > 0)
        {
            pomerajSeKaPoziciji = false;
            StopCoroutine("ZavrshiAnimaciju");
            indexNajblizeg = 0;
            float najmanja = velicinaJednog;
            for (int i = 1; i < brojPozicija - 1; i++)
            {
                float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
                if (razlika < najmanja)
                {
                    najmanja = razlika;
                    indexNajblizeg = i;
                }
            }
        }
        // Stepping stops at index 0, so the year never goes above 2017.
        if (indexNajblizeg > 0)
        {
            indexNajblizeg--;
            pomerajSeKaPoziciji = true;
        }
    }

    public void KlikStrelicaDole()
    {
        if (Mathf.Abs(scrollRect.velocity.y) > 0)
        {
            pomerajSeKaPoziciji = false;
            StopCoroutine("ZavrshiAnimaciju");
            indexNajblizeg = 0;
            float najmanja = 40f;
            for (int i = 1; i < brojPozicija - 1; i++)
            {
                float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
                if (razlika < najmanja)
                {
                    najmanja = razlika;
                    indexNajblizeg = i;
                }
            }
        }
        // The fixed bound 77 caps the index at 78 regardless of brojPozicija, which makes 1939 the
        // earliest year.
        if (indexNajblizeg < 77)
        {
            indexNajblizeg++;
            pomerajSeKaPoziciji = true;
        }

    }
}
