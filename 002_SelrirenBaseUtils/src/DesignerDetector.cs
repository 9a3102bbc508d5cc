/*
 * Decides whether a component is being designed. A sited component answers through its site;
 * otherwise the current call stack is searched for a method declared on a type that implements
 * IDesignerHost.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace Selriren.Base.Utils
{
    public sealed class DesignerDetector
    {
        private static readonly Type sm_Interface_Match = typeof(IDesignerHost);
        private const int START_FRAME = 4; 

        public static bool IsComponentInDesignMode(IComponent component)
        {
            if (component.Site != null)
                return component.Site.DesignMode;

            StackTrace stackTrace = new StackTrace(); 
            int nCounter = (stackTrace.FrameCount - 1);
            // Frames before START_FRAME and the outermost frame are skipped; with 10 frames,
            // indices 4 to 8 are checked.
            for (int i = START_FRAME; i < nCounter; i++)
            {
                Type callingClassType = stackTrace.GetFrame(i).GetMethod().DeclaringType;
                if (sm_Interface_Match.IsAssignableFrom(callingClassType) == true)
                    return true; 
            }
            return false; 
        }

        private DesignerDetector()
		{
		}
    }
}
