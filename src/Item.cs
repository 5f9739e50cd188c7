/*
 * Data object shown in the list and edited in the add dialog, whose Password setter rejects short
 * values by throwing.
 */
using System;

namespace AvaloniaValidationSample
{
    public class Item
    {
        public int Id { get; set; }

        private void validatePassword(string password)
        {
            // Lengths 0 to 2 throw, so "12" fails and "123" passes.
            if (password.Length < 3)
                throw new ArgumentException(
                    "Password length > 7 symbols",
                    "password"
                    );
        }
        private string _Password { get; set; }
        public string Password { 
            get 
            { 
                return _Password; 
            } 
            set 
            {
                // Validation runs before assignment, so a rejected value leaves the previous
                // password in place.
                validatePassword(value);
                _Password = value; 
            }
        }
        public string Text { get; set; }
    }
}
