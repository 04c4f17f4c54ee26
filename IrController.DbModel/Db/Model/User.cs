/*
 * Entity for a login account keyed by a Guid, holding username, stored password and token.
 */
using System;

namespace IrController.DbModel.Db.Model
{
    public class User
    {
        [System.ComponentModel.DataAnnotations.Key]
        public Guid Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
    }
}
