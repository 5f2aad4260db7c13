using System.Collections.Generic;

public static class TTFilterUtils {
	public static List<T> Filter<T>(IEnumerable<T> items, List<T> into, TTFilter<T> filter) {
		foreach(T item in items){
			if(filter.Accept(item)){
				into.Add(item);
			}
		}
		return into;
	}
}
