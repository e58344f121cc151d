/*
 * Drives a ModelSheme model for the sheep, playing the Run1 clip when Run is called and the Jump1
 * clip when Jump is called.
 */
using UnityEngine;

public class Cmp_SheepVisual_ModelScheme : Cmp_SheepVisual
{
    private const string ANIM_NAME_RUN1 = "Run1";
    private const string ANIM_NAME_RUN2 = "Run2";
    private const string ANIM_NAME_JUMP = "Jump1";


    [SerializeField]
    private ModelSheme sheepModel;

    public override void Run()
    {
        base.Run();
        sheepModel.Play(ANIM_NAME_RUN1);
    }

    public override void Jump()
    {
        base.Run();
        sheepModel.Play(ANIM_NAME_JUMP);
    }
}
