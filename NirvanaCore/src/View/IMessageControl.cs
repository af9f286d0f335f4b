/*
 * A message display that has text and visibility and carries separate error and warning flags.
 */
namespace Nirvana.Core.View
{
    public interface IMessageControl
    {
         bool Visible 
         {
            get;
            set;
         }

         bool InError 
         {
             get;
             set;
         }

         bool InWarning
         {
             get;
             set;
         }

         string Text 
         {
            get;
            set;
         }
    }
}
