/*
 * Defines an exception for failed purchases that can carry the UnibillError array describing the
 * failure.
 */
using System;

namespace RENNOTIA.Client.QHS
{
    public class PurchaseException : SGException
    {

        public PurchaseException(string message) : base(message) { }

        public PurchaseException(string message, UnibillError[] errors) : base(message)
        {
            Errors = errors;
        }

        public PurchaseException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Errors stays null unless the constructor that takes an errors array was used.
        /// </summary>
        public UnibillError[] Errors { get; private set; }
    }
}
