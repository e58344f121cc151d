/*
 * On Start, adds the serialized cloak animation to the model scheme at index 0, initializes every
 * OutfitItem under the model as a first initialization, and then plays the cloak animation.
 */
using UnityEngine;

[RequireComponent(typeof(ModelSheme))]
public class PerseyExCloakSetter : MonoBehaviour
{
	private const string EX_AMIN_CLOAK = "anim_cloak_single";
    [SerializeField]
    private exSpriteAnimation m_exCloak = null;

    private ModelSheme perseyModel = null;

    void Start()
    {
        perseyModel = GetComponent<ModelSheme>();
        perseyModel.AddObjectToParent(m_exCloak.transform, 0);
        OutfitItem[] items = perseyModel.GetComponentsInChildren< OutfitItem >();
        for( int i = 0, end = items.Length; i < end; ++i )
        {
            items[i].Initialize(true);
        }
        m_exCloak.Play(EX_AMIN_CLOAK);
    }
}
