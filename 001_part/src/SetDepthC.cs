/*
 * On wake, sets each material's render queue from m_queues by index and stops at the shorter of
 * the two arrays.
 */
using Object = UnityEngine.Object;
using UnityEngine;

public class SetDepthC : MonoBehaviour
{
    [SerializeField] public int[] m_queues = new int[] { 3000 };

    private void Awake() { UpdateDepth(); }

    private void UpdateDepth()
    {
        Material[] mats = renderer.materials;
        for (int i = 0; i < mats.Length && i < m_queues.Length; i++)
        {
            mats[i].renderQueue = m_queues[i];
        }
    }
}
