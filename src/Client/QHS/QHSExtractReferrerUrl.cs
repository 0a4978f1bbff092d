/*
 * Request object whose only setting is the /referrer/extract path passed to its base.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSExtractReferrerUrl : QHSServerRequest
    {
        public QHSExtractReferrerUrl() : base ("/referrer/extract") {}

    }
}
