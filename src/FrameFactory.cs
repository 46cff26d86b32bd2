/*
 * Registry of Frame objects keyed by eFrame that tracks the current and previous index.
 * ChangeFrame exits the current frame before recording the indexes and entering the next frame
 * with the scene argument.
 */
using System.Collections.Generic;

public class FrameFactory<T>
{
    private T Owner;
    private Dictionary<eFrame, Frame> Frames = new Dictionary<eFrame, Frame>();
    private eFrame CurrentIndex = eFrame.FRAME_NONE;
    private eFrame PrevIndex = eFrame.FRAME_NONE;

    public void SetOwner(T owner)
    {
        Owner = owner;
    }

    public void Configure(Frame frame, eFrame index)
    {
        Frames[index] = frame;
    }

    public void Unregister()
    {
        Frames.Clear();
        CurrentIndex = eFrame.FRAME_NONE;
        PrevIndex = eFrame.FRAME_NONE;
    }

    public void ChangeFrame(eFrame index, int loadScene)
    {
        Frame next = null;
        // An unregistered index is ignored, leaving both indexes as they were.
        if (Frames.TryGetValue(index, out next) == false)
            return;

        Frame current = GetCurrentFrame();
        // Changing to the frame that is already current still exits and re-enters it.
        if (current != null)
            current.Exit();

        PrevIndex = CurrentIndex;
        CurrentIndex = index;
        next.Enter(loadScene);
    }

    public eFrame GetFrameIndex()
    {
        return CurrentIndex;
    }

    public Frame GetCurrentFrame()
    {
        Frame frame = null;
        Frames.TryGetValue(CurrentIndex, out frame);
        return frame;
    }

    public eFrame GetPrevIndex()
    {
        return PrevIndex;
    }

    public void SetForcePrevIndex(eFrame index)
    {
        // Overrides only the recorded previous index; no frame is entered or exited.
        PrevIndex = index;
    }
}
