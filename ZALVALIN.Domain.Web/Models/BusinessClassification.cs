/*
 * Groups four classification lookup lists: industries, categories, cuisines and styles. Each list
 * stays null until it is assigned.
 */
using ZALVALIN.Domain.Common.Entities;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class BusinessClassification
    {
        public List<Indrustry> industries { get; set; }
        public List<Category> categories { get; set; }
        public List<Cuisine> cuisines { get; set; }
        public List<Style> styles { get; set; }
    }
}
