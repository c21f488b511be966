/*
 * Base for response handlers that keep receiving after the first reply. It adds a stopped flag
 * that only subclasses can set, a stop sequence fixed at construction, and an abstract error hook.
 */
namespace SensoWin.Communication
{
    public abstract class ContinuousResponseHandler : GetResponseHandler
    {
        //fields
        private bool m_hasStopped;
        byte[] m_stopSeq;
        //methods
        public abstract void HandleError();

        //properties
        public bool hasStopped
        {
            get{return m_hasStopped;}
            protected set{m_hasStopped = value;}
        }
        public byte[] stopSeq
        {
            get { return m_stopSeq; }
        }
        //constructor
        public ContinuousResponseHandler(uint firstSeqLen, byte[] stopSeq)
            : base(firstSeqLen)
        {
            m_stopSeq = stopSeq;
        }
    }
}
